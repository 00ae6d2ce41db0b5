/*
 * Typed constraint that also exposes its MinValue and MaxValue bounds.
 */
using Infragistics.Windows.DataPresenter;

namespace Pritatro.CommonCPS.UI.CellRangeFill.Constraints
{
    public interface ICellValueRangeConstraint<TValue> : ICellValueConstraint<TValue>
    {
        TValue MinValue { get; }
        TValue MaxValue { get; }
    }
}
