/*
 * Runs the bound command when the user changes the selected item of an RMTreeComboEditor inside a
 * grid record. The parameter is an array of the data item, the old value and the new value.
 */
using Infragistics.Windows.DataPresenter;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class RMTreeComboCommandBehavior : CommandBehaviorBase<RMTreeComboEditor>
    {
        public RMTreeComboCommandBehavior(RMTreeComboEditor editor)
            : base(editor)
        {
            editor.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(editor_SelectedItemChanged);
        }

        private void editor_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Changes made while the editor has neither mouse capture nor keyboard focus, such as
            // those from binding, are skipped.
            if ((sender as RMTreeComboEditor).IsMouseCaptureWithin || (sender as RMTreeComboEditor).IsKeyboardFocusWithin)
            {
                // DataContext must be a DataRecord. Otherwise record is null and the next line
                // throws.
                DataRecord record = (sender as RMTreeComboEditor).DataContext as DataRecord;
                // The order is data item, old value, new value.
                object[] paras = { record.DataItem, e.OldValue, e.NewValue };
                this.CommandParameter = paras;
                ExecuteCommand();
            }
        }

    }
}
