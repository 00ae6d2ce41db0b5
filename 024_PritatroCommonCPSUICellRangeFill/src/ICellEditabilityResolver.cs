/*
 * Answers, for a single cell, whether editing it is allowed.
 */
using Infragistics.Windows.DataPresenter;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public interface ICellEditabilityResolver
    {
        bool CanEdit(Cell cell);
    }
}
