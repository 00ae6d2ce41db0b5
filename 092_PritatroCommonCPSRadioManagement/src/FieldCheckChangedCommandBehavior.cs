/*
 * Runs the bound command when the user changes a XamCheckEditor inside a grid record. The
 * parameter is an array of the record's data item, the old value and the new value.
 */
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class FieldCheckChangedCommandBehavior : CommandBehaviorBase<XamCheckEditor>
    {
        public FieldCheckChangedCommandBehavior(XamCheckEditor checkBox) : base(checkBox)
        {
            checkBox.ValueChanged += new RoutedPropertyChangedEventHandler<object>(checkBox_ValueChanged);
        }

        private void checkBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Changes made while the editor has neither mouse capture nor keyboard focus, such as
            // updates pushed by binding, are ignored.
            if ((sender as XamCheckEditor).IsMouseCaptureWithin || (sender as XamCheckEditor).IsKeyboardFocusWithin)
            {
                // The editor's DataContext must be a DataRecord. Otherwise record is null and the
                // next line throws.
                DataRecord record = (sender as XamCheckEditor).DataContext as DataRecord;
                // The array order is fixed: data item, then old value, then new value. Commands
                // index into it in that order.
                object[] paras = { record.DataItem, e.OldValue, e.NewValue };
                // check if checkbox is on addnewrecord
                if (record.Index != -1)
                {
                    this.CommandParameter = paras;
                    ExecuteCommand();
                }
            }
        }
    }
}
