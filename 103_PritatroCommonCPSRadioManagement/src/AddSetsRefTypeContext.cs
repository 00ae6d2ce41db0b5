/*
 * Set-adding context that holds the sets on offer and those selected, as plain properties that
 * raise no change events.
 */
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddSetsRefTypeContext : AddSetsContext
    {
        public ObservableCollection<Set> SelectedSets { get; set; }
        public ObservableCollection<Set> Sets { get; set; }
    }
}
