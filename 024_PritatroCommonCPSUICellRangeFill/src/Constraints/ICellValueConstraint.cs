/*
 * Validation contract in which each overload returns whether a cell or value passes and reports a
 * message.
 */
using Infragistics.Windows.DataPresenter;

namespace Pritatro.CommonCPS.UI.CellRangeFill.Constraints
{
    public interface ICellValueConstraint
    {
        bool IsValid(Cell cell, out string message);
        bool IsValid(object value, out string message);
    }
}
