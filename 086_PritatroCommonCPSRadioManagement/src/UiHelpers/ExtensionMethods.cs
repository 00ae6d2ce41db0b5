/*
 * Extension helpers for Infragistics data presenters: two read the UI model items behind the
 * current selection, and two move keyboard focus to the grid or to its active selected cell or
 * record.
 */
using System.Collections.Generic;
using System.Linq;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers
{
    public static class ExtensionMethods
    {
        public static IEnumerable<T> GetDataItemsFromSelectedCellsOrRecords<T>(this DataPresenterBase.SelectedItemHolder itemHolder)
            where T : UIModelBase
        {
            var result = new List<T>();
            // cell selected mode
            if (itemHolder.Cells.Count > 0)
            {
                // Several selected cells in one row give that row's item once; deleted rows are
                // skipped, and an item that is not T is added as null.
                result.AddRange(itemHolder.Cells
                    .Cast<Cell>()
                    .Where(cell => cell.Record.IsDeleted == false)
                    .Select(cell => cell.Record.DataItem as T)
                    .Distinct());
            }
            // record selected mode
            else
            {
                // With no cells selected, the holder itself is enumerated and cast to DataRecord,
                // and only records that are not deleted and are visible are kept.
                result.AddRange(itemHolder
                    .Cast<DataRecord>()
                    .Where(dataRecord => dataRecord.IsDeleted == false 
                        && dataRecord.Visibility == System.Windows.Visibility.Visible)
                    .Select(dataRecord => dataRecord.DataItem as T));
            }

            return result;
        }
        public static IEnumerable<T> GetDataItemsFromSelectedRecords<T>(this DataPresenterBase.SelectedItemHolder itemHolder)
           where T : UIModelBase
        {
            var result = new List<T>();
            // Only the record selection is read, so a selection made of cells alone returns an
            // empty list.
            if (itemHolder.Records.Count > 0)
            {
                result.AddRange(itemHolder.Records
                    .Cast<DataRecord>()
                    .Where(dataRecord => dataRecord.IsDeleted == false
                        && dataRecord.Visibility == System.Windows.Visibility.Visible)
                    .Select(dataRecord => dataRecord.DataItem as T));
            }
            return result;
        }

        public static void FocusActiveItem(this DataPresenterBase dpBase)
        {
            if (dpBase.SelectedItems.Cells.Count > 0)
            {                
                // Looks for the selected cell that is also active; if no selected cell is active,
                // focus does not move.
                var selectedCell = dpBase.SelectedItems
                    .Cast<Cell>()
                    .FirstOrDefault(cell => cell.IsActive); // find first selected & active cell
                if (selectedCell != null)
                {
                    // set the focus on the cell presenter
                    CellValuePresenter.FromCell(selectedCell).Focus();
                }
            }
            else if (dpBase.SelectedItems.Any())
            {
                // Otherwise the active record among the selected items gets focus through its
                // presenter.
                var selectedRecord = dpBase.SelectedItems
                    .Cast<Record>()
                    .FirstOrDefault(record => record.IsActive);
                if (selectedRecord != null)
                {
                    // set the focus on the record presenter
                    RecordPresenter.FromRecord(selectedRecord).Focus();
                }
            }
        }

        public static void FocusDataPresenter(this DataPresenterBase dpBase)
        {
            // it is enough to focus only grid like this, this will give focus also to active  record or cell and will change selection also
            if (!dpBase.IsKeyboardFocusWithin)
            {
                // Focus is requested only when it is not already inside the grid, so a focused
                // cell or editor keeps it.
                dpBase.Focus();
            }
        }
    }
}
