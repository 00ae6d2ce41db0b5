/*
 * Event data for the start of a fill, carrying the cell range that is about to be filled.
 */
using System;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public class CellRangeFillStartedEventArgs : EventArgs
    {
        public CellRangeFillStartedEventArgs(CellRangeSelect.CellRange cellRange)
        {
            SelectionRange = cellRange;
        }

        public CellRangeSelect.CellRange SelectionRange { get; }
    }
}
