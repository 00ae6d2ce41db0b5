/*
 * Reacts when a combo editor inside a grid record switches to the show-sets action entry. It runs
 * the command with the record's data item, then takes the action entry back out of the editor. Any
 * other value passes through without running the command.
 */
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.ResourceRepository;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class ComboBoxSelectSetRequestedCommandBehavior : CommandBehaviorBase<XamComboEditor>
    {
        public ComboBoxSelectSetRequestedCommandBehavior(XamComboEditor comboEditor)
            : base(comboEditor)
        {
            comboEditor.ValueChanged += comboEditor_ValueChanged;
        }

        private void comboEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

            var record = (sender as XamComboEditor).DataContext as DataRecord;
            
            // The editor must have a DataRecord as its data context. Values that are cleared to
            // null are ignored.
            if (record == null || e.NewValue == null)
            {
                return;
            }


            if (e.NewValue.ToString() == Resources.RMC_Action_Show_Sets)
            {
                var comboBox = sender as XamComboEditor;

                var zonesCount = ((ICollection)comboBox.ItemsSource).Count;
                // CommandParameter is set first because ExecuteCommand runs the command with the
                // stored parameter.
                CommandParameter = record.DataItem;
                ExecuteCommand();
                // If nothing is selected after the command has run, the selection is cleared and
                // edit mode is left as it is.
                if (comboBox.SelectedIndex == -1)
                {
                    comboBox.SelectedItem = null;
                    return;
                }

                var text = comboBox.SelectedItem as string;
                if (text != null && text.Equals(Resources.RMC_Action_Show_Sets))
                {
                    // Putting the previous value back raises ValueChanged again. That second call
                    // sees the old value, which only matches the action text if it was the action
                    // itself, so it returns early.
                    comboBox.SelectedItem = e.OldValue;
                }

                // Edit mode ends only after the selection has been settled, so the editor keeps
                // the restored value rather than the action entry.
                comboBox.EndEditMode(true, true);
            }
        }

    }
}
