/*
 * Builds the command arguments for a grid cell leaving edit mode: the row's data item, the field
 * name and the new value. For an int cell left unchanged it returns null instead and rejects the
 * edit.
 */
using Pritatro.CommonCPS.ResourceRepository;
using Infragistics.Controls.Editors;
using System.Windows;
using Infragistics.Windows.DataPresenter.Events;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    internal static class BehaviorHelper
    {
        internal static object[] GetParametersForDataGridEditModeEndingEvent(EditModeEndingEventArgs e)
        {           
            string strCellValue = null;
            bool valueChanged = true;
            // String cells always count as changed. A null editor value is passed on as an empty
            // string.
            if (e.Cell.Value is string)
            {
                string tempStr = e.Editor.Value as string;
                strCellValue = tempStr == null ? string.Empty : tempStr;
            }
            else if (e.Cell.Value is int? && e.Editor.Value is int?)
            {
                if ((int?)e.Cell.Value == (int?)e.Editor.Value)
                {
                    valueChanged = false;
                }
            }

            if (!valueChanged)
            {
                e.AcceptChanges = false;
                return null;
            }

            // Non-string cells pass the raw editor value, because strCellValue is still null for
            // them.
            return new object[] { e.Cell.Record.DataItem, e.Cell.Field.Name, strCellValue ?? e.Editor.Value };
        }
    }
}
