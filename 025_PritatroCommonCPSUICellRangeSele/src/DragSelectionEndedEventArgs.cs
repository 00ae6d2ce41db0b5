namespace Pritatro.CommonCPS.UI.CellRangeSelect
{
    using System;

    /// <summary>
    /// Event arguments raised when selection gets ended
    /// </summary>
    public class DragSelectionEndedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DragSelectionEndedEventArgs"/> class.
        /// </summary>
        /// <param name="cellRange">selected cell range</param>
        public DragSelectionEndedEventArgs(CellRange cellRange)
        {
            // Stored as given. The manager passes this on to the host only for multi-cell,
            // single-column ranges.
            this.SelectionRange = cellRange;
        }

        #region Properties

        /// <summary>
        /// Gets the selection range.
        /// </summary>
        public CellRange SelectionRange { get; }
        #endregion
    }
}
