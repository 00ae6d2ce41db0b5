/*
 * Controls a grid's sorting: reports whether it is on, enables it with optional refresh, or
 * disables it.
 */
using Infragistics.Windows.DataPresenter;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public interface IGridSorting
    {
        DataPresenterBase Grid { get; }

        bool IsEnabled { get; }

        void Enable(bool refresh);

        void Disable();
    }
}
