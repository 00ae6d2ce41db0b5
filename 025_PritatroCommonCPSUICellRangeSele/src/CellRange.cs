/*
 * Holds a rectangle of grid cells as two row bounds and two column bounds, which may run in either
 * direction, and uses an all-int.MinValue value to mean no range. Height, width, order and the
 * corner properties read the bounds in any direction without changing them. Normalize swaps the
 * bounds in place so each start is no greater than its end. Forward and Reverse refuse a range
 * that is not normalized, so bounds that may be descending need Normalize first. Because this is a
 * struct, calling Normalize on a copy leaves the original untouched.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Pritatro.CommonCPS.UI.CellRangeSelect
{
    public struct CellRange
    {
        /// <summary>
        /// The sentinel sets all four bounds to int.MinValue. No constructor can produce it because
        /// they reject negatives, so IsEmpty and the Undefined orders can test for it exactly.
        /// </summary>
        private static readonly CellRange empty = new CellRange()
        {
            StartRow = int.MinValue,
            StartColumn = int.MinValue,
            EndRow = int.MinValue,
            endColumn = int.MinValue
        };

        private int endColumn;

        public static CellRange Empty
        {
            get { return empty; }
        }

        /// <summary>
        /// Uses the one column as both start and end column. For example, (2, 5, 3) covers rows 2
        /// to 5 in column 3 only.
        /// </summary>
        public CellRange(int startRow, int endRow, int column)
            : this(startRow, endRow, column, column)
        { 
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public CellRange(int startRow, int endRow, int startColumn, int endColumn)
        {
            // Negative bounds are rejected, so a constructed range can never be mistaken for the
            // Empty sentinel.
            if (startRow < 0) { throw new ArgumentOutOfRangeException("startRow"); }
            if (endRow < 0) { throw new ArgumentOutOfRangeException("endRow"); }
            if (startColumn < 0) { throw new ArgumentOutOfRangeException("startColumn"); }
            if (endColumn < 0) { throw new ArgumentOutOfRangeException("endColumn"); }
            StartRow = startRow;
            EndRow = endRow;
            StartColumn = startColumn;
            this.endColumn = endColumn;
        }

        public CellRangeOrder RowOrder
        {
            get
            {
                // Only the sentinel gives Undefined. Equal bounds count as Ascending, so a
                // single-row range is never Descending.
                if (StartRow == int.MinValue && EndRow == int.MinValue)
                    return CellRangeOrder.Undefined;
                else if (StartRow > EndRow)
                    return CellRangeOrder.Descending;
                else
                    return CellRangeOrder.Ascending;
            }
        }

        public CellRangeOrder ColumnOrder
        {
            get
            {
                if (StartColumn == int.MinValue && endColumn == int.MinValue)
                    return CellRangeOrder.Undefined;
                else if (StartColumn > endColumn)
                    return CellRangeOrder.Descending;
                else
                    return CellRangeOrder.Ascending;
            }
        }

       
        
        public int StartRow { get; private set; }
        public int EndRow { get; private set; }
        public int StartColumn { get; private set; }

        public int EndColumn
        {
            get { return endColumn; }
        }

        public int Height
        {
            get
            {
                if (IsEmpty)
                    return int.MinValue;
                // Counts rows inclusively in either direction. StartRow 7 and EndRow 4 give |4 -
                // 7| + 1 = 4. The empty case returns int.MinValue, so IsSingleRowRange is false
                // for Empty.
                return Math.Abs(EndRow - StartRow) + 1;
            }
        }

        public int Width
        {
            get
            {
                if (IsEmpty)
                    return int.MinValue;
                return Math.Abs(endColumn - StartColumn) + 1;
            }
        }
        
        /// <summary>
        /// Height is 1 only when the start and end rows are equal.
        /// </summary>
        public bool IsSingleRowRange
        {
            get { return Height == 1; }
        }

        public bool IsSingleColumnRange
        {
            get { return Width == 1; }
        }

        public bool IsSingleCellRange
        {
            get { return IsSingleRowRange && IsSingleColumnRange; }
        }

        public bool IsEmpty
        {
            get
            {
                return StartRow == int.MinValue && StartColumn == int.MinValue
                       && EndRow == int.MinValue && endColumn == int.MinValue;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="CellRange"/> is 
        /// normalized. A <see cref="CellRange"/> is normalized if all column
        /// and row indices are in ascending order.
        /// </summary>
        public bool IsNormalized
        {
            // Equal bounds count as normalized. A descending row or column pair makes this false.
            get { return StartRow <= EndRow && !(StartColumn > endColumn); }
        }

        public void Normalize()
        {
            int buff;

            // Each axis is swapped on its own. Rows 5..2 with columns 1..3 become rows 2..5, and
            // the columns stay 1..3.
            if (StartRow > EndRow)
            {
                buff = EndRow;
                EndRow = StartRow;
                StartRow = buff;
            }

            if (StartColumn > endColumn)
            {
                buff = endColumn;
                endColumn = StartColumn;
                StartColumn = buff;
            }
        }

        public override string ToString()
        {
            // Writes columns before rows. Columns 1..3 and rows 2..4 give "1,2,3,4".
            return string.Format(CultureInfo.CurrentCulture, "{0},{1},{2},{3}",
                StartColumn, StartRow, endColumn, EndRow);
        }

        public CellPosition TopLeft
        {
            get
            {
                // Takes the smaller row and smaller column, so the corner is right even when the
                // range is not normalized. On Empty, the CellPosition setters receive int.MinValue
                // and throw InvalidOperationException.
                return new CellPosition()
                {
                    Row = (StartRow < EndRow) ? StartRow : EndRow,
                    Column = (StartColumn < endColumn) ? StartColumn : endColumn
                };
            }
        }

        public CellPosition TopRight
        {
            get
            {
                // Pairs the smaller row with the larger column.
                return new CellPosition()
                {
                    Row = (StartRow < EndRow) ? StartRow : EndRow,
                    Column = (endColumn > StartColumn) ? endColumn : StartColumn
                };
            }
        }

        public CellPosition BottomLeft
        {
            get
            {
                // Pairs the larger row with the smaller column.
                return new CellPosition()
                {
                    Row = (EndRow > StartRow) ? EndRow : StartRow,
                    Column = (StartColumn < endColumn) ? StartColumn : endColumn
                };
            }
        }

        public CellPosition BottomRight
        {
            get
            {
                // Pairs the larger row with the larger column. The selection handle is placed at
                // this corner.
                return new CellPosition()
                {
                    Row = (EndRow > StartRow) ? EndRow : StartRow,
                    Column = (endColumn > StartColumn) ? endColumn : StartColumn
                };
            }
        }


        public IEnumerable<CellPosition> Forward()
        {
            return Forward(StartRow, EndRow);
        }

        /// <summary>
        /// This is an iterator, so the normalization and bound checks run only when enumeration
        /// starts, not when the method is called. Rows must satisfy StartRow &lt;= startRow &lt;=
        /// endRow &lt;= EndRow.
        /// </summary>
        public IEnumerable<CellPosition> Forward(int startRow, int endRow, List<int> selectionIndexes = null)
        {
            if (this.IsNormalized != true)
                throw new InvalidOperationException();

            if (startRow > endRow)
                throw new ArgumentOutOfRangeException("startRow");
            if (startRow < StartRow)
                throw new ArgumentOutOfRangeException("startRow");
            if (endRow > EndRow)
                throw new ArgumentOutOfRangeException("endRow");

            if (selectionIndexes == null)
            {
                // Row-major order, with each row read left to right. Rows 1..2 and columns 0..1
                // yield (1,0), (1,1), (2,0), (2,1).
                for (int row = startRow; row <= endRow; row++)
                {
                    for (int column = StartColumn; column <= endColumn; column++)
                    {
                        yield return new CellPosition(row, column);
                    }
                }
            }
            else
            {
                // The first entry of the caller's list is removed, and the remaining entries are
                // used as row indices in list order. The startRow and endRow arguments are then
                // only checked and do not bound the rows. For example, [4, 2, 6] yields rows 2
                // then 6. Every new enumeration removes another entry, and an empty list throws
                // from RemoveAt.
                selectionIndexes.RemoveAt(0);

                foreach (var row in selectionIndexes)
                {
                    for (int column = StartColumn; column <= endColumn; column++)
                    {
                        yield return new CellPosition(row, column);
                    }
                }
            }
        }

        public IEnumerable<CellPosition> Reverse()
        {
            return Reverse(StartRow, EndRow);
        }

        public IEnumerable<CellPosition> Reverse(int startRow, int endRow, List<int> selectionIndexes = null)
        {
            if (this.IsNormalized != true)
                throw new InvalidOperationException();

            if (startRow > endRow)
                throw new ArgumentOutOfRangeException("startRow");
            if (startRow < StartRow)
                throw new ArgumentOutOfRangeException("startRow");
            if (endRow > EndRow)
                throw new ArgumentOutOfRangeException("endRow");

            if (selectionIndexes == null)
            {
                // Mirrors Forward: it starts at the bottom row and moves up, reading each row
                // right to left. Rows 1..2 and columns 0..1 yield (2,1), (2,0), (1,1), (1,0).
                for (int row = endRow; row >= startRow; row--)
                {
                    for (int column = endColumn; column >= StartColumn; column--)
                    {
                        yield return new CellPosition(row, column);
                    }
                }
            }
            else
            {
                // The list is trimmed the same way as in Forward. Rows still follow list order,
                // and only the column order is reversed.
                selectionIndexes.RemoveAt(0);

                foreach (var row in selectionIndexes)
                {
                    for (int column = endColumn; column >= StartColumn; column--)
                    {
                        yield return new CellPosition(row, column);
                    }
                }
            }
        }
    }
}
