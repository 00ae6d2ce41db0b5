/*
 * Event data that carries the cell range a fill ended with, fixed when the arguments are created.
 */
using System;
using Pritatro.CommonCPS.UI.CellRangeSelect;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public class CellRangeFillEndedEventArgs : EventArgs
    {
        public CellRangeFillEndedEventArgs(CellRange cellRange)
        {
            SelectionRange = cellRange;
        }

        public CellRange SelectionRange { get; private set; }
    }
}
