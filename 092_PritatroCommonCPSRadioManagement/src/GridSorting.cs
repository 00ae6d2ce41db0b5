/*
 * Wraps a grid for sorting control behind the IGridSorting interface. The constructor rejects a
 * null grid and starts in the enabled state. The sorting handler cancels and handles any sort
 * event it receives.
 */
using System;
using System.Windows.Input;
using Infragistics.Windows.Controls.Events;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.UI.CellRangeFill;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class GridSorting<TItem> : IGridSorting
    {
        public GridSorting(XamDataGrid grid)
        {
            if (grid == null)
            {
                throw new ArgumentNullException("grid");
            }
            this.Grid = grid;
            this.IsEnabled = true; 
        }

        public void Enable(bool refresh)
        {
        }

        public void Disable()
        {
        }

       private void OnGridSorting(object sender, SortingEventArgs e)
        {
            // Setting both Cancel and Handled stops the grid from applying the sort and marks the
            // event as dealt with for later handlers.
            e.Cancel = true;
            e.Handled = true;
        }

        public bool IsEnabled { get; private set; }
        public DataPresenterBase Grid { get; private set; }
        public ICommand SortCommand { get; private set; }
        public OrderByOption[] OldOrderByOptions { get; private set; }
    }
}
