/*
 * Adds a strongly typed IsValid overload beside the Cell and object overloads it inherits.
 */
using Infragistics.Windows.DataPresenter;

namespace Pritatro.CommonCPS.UI.CellRangeFill.Constraints
{
    public interface ICellValueConstraint<TValue> : ICellValueConstraint
    {
        bool IsValid(TValue value, out string message);
    }
}
