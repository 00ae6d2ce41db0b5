using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.CopyPaste
{
    /// <summary>
    /// The argument of the paste sets command: the selected set categories with their selected
    /// sets, and what kind of selection it is.
    /// </summary>
    public class PasteSetsCommandArgs
    {
        public PasteSetsCommandArgs(IDictionary<SetCategory, List<Set>> selectedItems, SelectedType selectionType)
        {
            SelectedItems = selectedItems;
            SelectionType = selectionType;
        }

        public IDictionary<SetCategory, List<Set>> SelectedItems { get; }

        public SelectedType SelectionType { get; }
    }
}
