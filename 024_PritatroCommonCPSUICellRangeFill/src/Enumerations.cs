/*
 * Option enums used by range fills. FillOperation and FillDirection members carry Description
 * attributes holding readable names. FillOperation is what ICellRangeFiller.Operation reports and
 * what SetCellValueTask passes into FillOperationException.
 */
using System.ComponentModel;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public enum FillErrorAction
    {
        Continue,
        Abort
    }

    public enum FillReadonlyAction
    {
        Increment,
        KeepValue
    }

    public enum FillRolloverAction
    {
        Continue,
        Stop
    }

    public enum FillOperation
    {
        [Description("Copy Cells")]
        FillCopy,
        [Description("Fill Series")]
        FillSeries
    }

    public enum PostFillAction
    {
        None,
        Undo,
        Commit
    }

    public enum FillDirection
    {
        [Description("Fill Up")]
        Up,
        [Description("Fill Down")]
        Down
    }
}
