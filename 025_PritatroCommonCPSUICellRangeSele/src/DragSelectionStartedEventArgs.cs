namespace Pritatro.CommonCPS.UI.CellRangeSelect
{
    using System;
    /// <summary>
    /// Event arguments raised when dragging for selection starts
    /// </summary>
    public class DragSelectionStartedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DragSelectionStartedEventArgs"/> class.
        /// </summary>
        /// <param name="cellRange">Intial cell range</param>
        public DragSelectionStartedEventArgs(CellRange cellRange)
        {
            // Holds the range when the drag began. The manager passes this on to the host with no
            // filtering.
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
