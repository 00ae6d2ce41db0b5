/*
 * Runs the bound command when the user picks a different item in a XamComboEditor inside a grid
 * record, passing the data item with the old and new values. It also ends editing when the pointer
 * leaves a closed editor.
 */
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class FieldSelectedChangedCommandBehavior : CommandBehaviorBase<XamComboEditor>
    {
        public FieldSelectedChangedCommandBehavior(XamComboEditor xamComboEditor) : base(xamComboEditor)
        {
            xamComboEditor.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(xamComboEditor_SelectedItemChanged);
            xamComboEditor.MouseLeave += new MouseEventHandler(xamComboEditor_MouseLeave);
        }

        private void xamComboEditor_MouseLeave(object sender, MouseEventArgs e)
        {
            var editor = sender as XamComboEditor;
            // While the drop-down is open, the pointer can leave the editor's bounds to reach the
            // list. Ending edit mode then would cut the choice short.
            if (editor.IsInEditMode && !editor.IsDropDownOpen)
            {
                // Both arguments are true: the current value is accepted and the end of editing is
                // forced.
                editor.EndEditMode(true, true);
            }
        }

        private void xamComboEditor_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Selection changes made without mouse capture or keyboard focus, such as those from
            // binding, do not run the command.
            if ((sender as XamComboEditor).IsMouseCaptureWithin || (sender as XamComboEditor).IsKeyboardFocusWithin)
            {
                // DataContext must be a DataRecord, or record is null and the next line throws.
                DataRecord record = (sender as XamComboEditor).DataContext as DataRecord;
                // The order is data item, old value, new value.
                object[] paras = { record.DataItem, e.OldValue, e.NewValue };
                this.CommandParameter = paras;
                ExecuteCommand();
            }
        }

    }
}
