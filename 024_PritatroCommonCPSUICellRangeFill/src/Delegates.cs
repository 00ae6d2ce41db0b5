/*
 * Handler signatures for fill start and end that take only the event args, with no sender.
 */
namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public delegate void CellRangeFillStartedEventHandler(CellRangeFillStartedEventArgs e);

    public delegate void CellRangeFillEndedEventHandler(CellRangeFillEndedEventArgs e);
}
