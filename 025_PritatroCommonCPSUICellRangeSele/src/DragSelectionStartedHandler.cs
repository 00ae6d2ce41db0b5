namespace Pritatro.CommonCPS.UI.CellRangeSelect
{
    /// <summary>
    /// Delegate for handling drag selection started event
    /// </summary>
    /// <param name="e">Event arguments</param>
    public delegate void DragSelectionStartedHandler(DragSelectionStartedEventArgs e);
}
