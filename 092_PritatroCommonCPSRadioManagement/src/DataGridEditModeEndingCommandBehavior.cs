/*
 * Runs the bound command when a XamDataGrid cell with changed data leaves edit mode. The command
 * then gets a chance to change the edited value, and any exception rejects the edit.
 */
using Infragistics.Windows.DataPresenter;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Reflection;
using System.Windows;
using Infragistics.Windows.DataPresenter.Events;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class DataGridEditModeEndingCommandBehavior : CommandBehaviorBase<XamDataGrid>
    {
        public DataGridEditModeEndingCommandBehavior(XamDataGrid dataGrid)
            : base(dataGrid)
        {
            dataGrid.EditModeEnding += new EventHandler<EditModeEndingEventArgs>(dataGrid_EditModeEnding);
        }

        private void dataGrid_EditModeEnding(object sender, EditModeEndingEventArgs e)
        {
            // Unchanged cells never reach the helper or the command.
            if (!e.Cell.IsDataChanged)
            {
                return;
            }

            // A null result from the helper means there is nothing to run the command for.
            this.CommandParameter = BehaviorHelper.GetParametersForDataGridEditModeEndingEvent(e);
            if (this.CommandParameter == null)
            {
                return;
            }
            try
            {
                ExecuteCommand();
                // The parameter is read as an object array: item 0 is the data object and item 1
                // is the name of the property to read back.
                object[] arr = (object[])this.CommandParameter;
                PropertyInfo propertyInfo = arr[0].GetType().GetProperty((string)arr[1]);

                // This read happens after ExecuteCommand, so the editor shows whatever the command
                // left on the object. For example, if 300 is typed and the command stores 255, the
                // editor shows 255.
                e.Editor.Value = propertyInfo.GetValue(arr[0]);
            }
            catch
            {
                // Any failure here, whether from the command, the cast, or the property lookup,
                // sets AcceptChanges to false, so the grid keeps the old value.
                e.AcceptChanges = false;
            }
        }
    }
}
