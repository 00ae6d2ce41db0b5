namespace Pritatro.CommonCPS.UI.CellRangeSelect
{
    using System;
    
    /// <summary>
    /// The handlers are get-only here and are set through the concrete class.
    /// CellRangeSelectionManager calls DragSelectionEnded only for multi-cell, single-column
    /// ranges.
    /// </summary>
    public interface ICellRangeSelectionManager : IDisposable
    {
        /// <summary>
        /// Occurs when drag selection ended.
        /// </summary>
        DragSelectionCompletedHandler DragSelectionEnded { get; }

        /// <summary>
        /// Occurs when drag selection started.
        /// </summary>
        DragSelectionStartedHandler DragSelectionStarted { get; }

        /// <summary>
        /// Gets the selection adorner.
        /// </summary>
        CellRangeSelectionAdorner SelectionAdorner { get; }

        /// <summary>
        /// Gets the selection range.
        /// </summary>
        /// <returns></returns>
        CellRange GetSelectionRange();
    }
}
