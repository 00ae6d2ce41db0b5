namespace Pritatro.CommonCPS.UI.CellRangeSelect
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Infragistics.Windows.DataPresenter;
    using Infragistics.Windows.DataPresenter.Events;

    using System.Windows.Media;

    /// <summary>
    /// UltraGrid extensions
    /// </summary>
    public static class DataPresenterExtensions
    {
        #region public methods
        /// <summary>
        /// Gets the underlying cell.
        /// </summary>
        /// <param name="dataPresenter">the data presenter</param>
        /// <param name="point">the point to hit test for to obtain the underlying cell</param>
        /// <returns>the cell under the mouse</returns>
        public static Cell GetUnderlyingCell(this DataPresenterBase dataPresenter, Point point)
        {
            var cellPresenter = dataPresenter.GetUnderlyingCellValuePresenter(point);
            // Null when the point is not over a cell value presenter, such as a header or empty
            // space.
            return cellPresenter != null ? cellPresenter.Record.Cells[cellPresenter.Field] : null;
        }

        /// <summary>
        /// Gets the underlying cell value presenter.
        /// </summary>
        /// <param name="dataPresenter">the data presenter</param>
        /// <param name="point">the point to hit test for to obtain the underlying cell value presenter</param>
        /// <returns></returns>
        public static CellValuePresenter GetUnderlyingCellValuePresenter(this DataPresenterBase dataPresenter, Point point)
        {
            CellValuePresenter presenter = null;
            // The point is relative to dataPresenter. The hit is usually an inner visual, so the
            // walk climbs to the nearest enclosing CellValuePresenter.
            var hitTestResult = VisualTreeHelper.HitTest(dataPresenter, point);
            if (hitTestResult != null)
            {
                for (DependencyObject current = hitTestResult.VisualHit; current != null; current = VisualTreeHelper.GetParent(current))
                {
                    presenter = current as CellValuePresenter;
                    if (presenter != null)
                    {
                        break;
                    }
                }
            }

            return presenter;
        }

        /// <summary>
        /// Selects the cell range.
        /// </summary>
        /// <param name="records">the record collection</param>
        /// <param name="range">the range to select</param>
        /// <exception cref="System.ArgumentException">raised if the range is multi column</exception>
        public static void SelectCellRange(this DataRecordCollection records, CellRange range)
        {
            // Checked before any records are read, so the grid selection is untouched when this
            // throws.
            if (!range.IsSingleColumnRange)
            {
                throw new ArgumentException("Multi-column ranges not supported", "range");
            }

            if (range.IsEmpty || range.Height == 0)
            {
                return;
            }

            // Rows are read by index from StartRow. StartRow 4 and Height 3 select rows 4, 5 and 6
            // in StartColumn.
            var cells = new Cell[range.Height];
            var row = range.StartRow;
            var column = range.StartColumn;
            for (int i = 0, count = range.Height; i < count; i++)
            {
                cells[i] = records[row].Cells[column];
                row++;
            }

            // All cells are collected before the old selection is cleared, so an index error
            // leaves the old selection in place.
            records.DataPresenter.SelectedItems.Cells.Clear();
            records.DataPresenter.SelectedItems.Cells.AddRange(cells);
        }

        /// <summary>
        /// Gets the selection range.
        /// </summary>
        /// <param name="selectedCells">the selected cells from which to build the range</param>
        /// <returns>the selection range</returns>
        public static CellRange GetSelectionRange(this SelectedCellCollection selectedCells)
        {
            if (selectedCells.Count == 0)
            {
                return CellRange.Empty;
            }

            // Only the first and last cells in collection order shape the range, and cells in
            // between are not checked. Cells at rows 2, 9, 5 give rows 2 to 5.
            var firstCell = selectedCells[0];
            var lastCell = selectedCells[selectedCells.Count - 1];

            try
            {
                return new CellRange(firstCell.Record.Index, lastCell.Record.Index, firstCell.Field.Index, lastCell.Field.Index);
            }
            catch
            {
                // Any exception while building the range gives Empty, so callers treat it as no
                // selection.
                return CellRange.Empty;
            }
        }

        /// <summary>
        /// Gets the selection indexes.
        /// </summary>
        /// <param name="selectedCells">The selected cells.</param>
        /// <returns></returns>
        public static List<int> GetSelectionIndexes(this SelectedCellCollection selectedCells)
        {
            var indexes = new List<int>();
            foreach (var cell in selectedCells)
            {
                // One entry per selected cell in collection order. A record repeats if several of
                // its cells are selected.
                indexes.Add(cell.Record.Index);
            }

            return indexes;
        }

        /// <summary>
        /// Gets the cell bounds - top left of the data presenter is (0, 0)
        /// </summary>
        /// <param name="cell">the cell to get the bounds of</param>
        /// <returns>the cell bounds</returns>
        public static Rect GetBounds(this Cell cell)
        {
            var presenter = CellValuePresenter.FromCell(cell);
            // Rect.Empty when the cell currently has no presenter.
            return presenter == null ? Rect.Empty : presenter.GetBounds();
        }

        /// <summary>
        /// Gets the position of a cell value presenter
        /// </summary>
        /// <param name="presenter">the cell value presenter</param>
        /// <returns>a structure containing the cell row and column</returns>
        public static CellPosition GetCellPosition(this CellValuePresenter presenter)
        {
            return new CellPosition(presenter.Record.Index, presenter.Field.Index);
        }

        /// <summary>
        /// Gets the bounds of the cell, relative to the data presenter
        /// </summary>
        /// <param name="presenter">the cell value presenter instance</param>
        /// <returns>the cell bounding rect</returns>
        public static Rect GetBounds(this CellValuePresenter presenter)
        {
            // Descendant bounds are in the presenter's own coordinates. Offsetting by its origin
            // in the data presenter turns (0,0,80,20) at origin (120,40) into (120,40,80,20).
            Rect bounds = VisualTreeHelper.GetDescendantBounds(presenter);
            var origin = presenter.TranslatePoint(new Point(0, 0), presenter.DataPresenter);
            bounds.Offset(origin.X, origin.Y);
            return bounds;
        }
        #endregion
    }
}
