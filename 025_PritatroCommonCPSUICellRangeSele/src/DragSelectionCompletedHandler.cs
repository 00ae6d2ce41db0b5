namespace Pritatro.CommonCPS.UI.CellRangeSelect
{
    /// <summary>
    /// Delegate for completing drag selection
    /// </summary>
    /// <param name="e">event arguments</param>
    public delegate void DragSelectionCompletedHandler(DragSelectionEndedEventArgs e);
}
