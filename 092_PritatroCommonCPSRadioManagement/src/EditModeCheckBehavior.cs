/*
 * Keeps a cell's enabled state in line with a bool property on its row item before XamDataGrid
 * enters edit mode. The EditModeStarting handler scans the field's CellValuePresenterStyle for a
 * DataTrigger that sets IsEnabled. It takes the last segment of that trigger's binding path and
 * reads the property with that name from the data item by reflection. When the value differs from
 * the cell presenter's IsEnabled, it copies the value over and cancels the edit.
 */
using System;
using System.Windows;
using System.Reflection;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    /// <summary>
    /// Class for editing field behavior for XamDataGrid.
    /// </summary>    
    public class EditModeCheckBehavior<T>
    {
        public EditModeCheckBehavior(XamDataGrid grid)
        {
        }

        private void grid_EditModeStarting(object sender, EditModeStartingEventArgs e)
        {
            var item = (T)e.Cell.Record.DataItem;
            if (item == null)
                return;

            //XamDataGrid native cell editing cannot located in this event,will cause exception.
            //Change to use Cell.cellValuePresenterStyle to get the cell and set the state.
            var style = e.Cell.Field.Settings.CellValuePresenterStyle;
            if (style != null)
            {
                foreach (DataTrigger dataTrigger in style.Triggers)
                {
                    foreach (var setter in dataTrigger.Setters)
                    {
                        if (((Setter)setter).Property.Name == "IsEnabled" && dataTrigger.Binding != null
                            && (dataTrigger.Binding as System.Windows.Data.Binding).Path != null)
                        {
                            var strCheck = (dataTrigger.Binding as System.Windows.Data.Binding).Path.Path;
                            // Keeps only the last path segment, e.g. "Row.CanEdit" gives index 3
                            // and "CanEdit"; a path without a dot stays whole, and one ending in a
                            // dot gives an empty name that is skipped.
                            int index = strCheck.LastIndexOf(".", StringComparison.Ordinal);
                            if (index >= 0 && index < strCheck.Length)
                            {
                                strCheck = strCheck.Substring(index + 1);
                            }
                            if (!string.IsNullOrEmpty(strCheck))
                            {
                                // The row item must expose a public bool property with exactly
                                // that name.
                                var ret = (bool)item.GetType().
                                    GetProperty(strCheck).GetValue(item, null);
                                if (ret != CellValuePresenter.FromCell(e.Cell).IsEnabled)
                                {
                                    CellValuePresenter.FromCell(e.Cell).IsEnabled = ret;
                                    // The attempt that corrects the enabled state does not enter
                                    // edit mode; a later attempt whose state already matches
                                    // proceeds.
                                    e.Cancel = true;
                                }
                            }
                        }
                        return;
                    }
                }
            }
        }
    }
}
