/*
 * Runs the bound command on every ListBox SelectionChanged event. The parameter is an array of the
 * added items and the removed items.
 */
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class ListBoxSelectionChangedCommandBehavior : CommandBehaviorBase<ListBox>
    {
        public ListBoxSelectionChangedCommandBehavior(ListBox listBox) : base(listBox)
        {
            listBox.SelectionChanged += new SelectionChangedEventHandler(listBox_SelectionChanged);

        }

        private void listBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the change is passed, not the whole selection. Moving from A to B gives
            // AddedItems [B] and RemovedItems [A].
            object[] paras = { e.AddedItems, e.RemovedItems };
            this.CommandParameter = paras;
            ExecuteCommand();
        }

    }
}
