/*
 * Runs the command whenever a ComboBox selection gains an item, passing that item's text.
 */
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class ComboBoxSelectionChangedCommandBehavior : CommandBehaviorBase<ComboBox>
    {
        public ComboBoxSelectionChangedCommandBehavior(ComboBox comboBox)
            : base(comboBox)
        {
            comboBox.SelectionChanged += SelectionChanged;
        }

        private void SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
                    {
                // Only the first added item is used, converted with ToString. A change that only
                // removes items, such as clearing the selection, runs nothing.
                CommandParameter = e.AddedItems[0].ToString();
                        ExecuteCommand();
                    }
                }

    }
}
