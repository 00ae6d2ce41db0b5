/*
 * Turns a double-click on a data row inside an RMDataGrid into that grid's
 * DataRecordPresenterMouseDoubleClicked event. One class handler, registered once for all
 * DataRecordPresenter instances, gets each such double-click, skips header records and finds the
 * owning grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Windows.DataPresenter;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public partial class RMDataGrid
    {
        static RMDataGrid()
        {
            EventManager.RegisterClassHandler(typeof(DataRecordPresenter), Control.MouseDoubleClickEvent,
                new MouseButtonEventHandler(OnDataRecordPresenterMouseDoubleClick));
        }

        /// <summary>
        /// Raised when a data row of the grid is double-clicked; the sender is the row's presenter.
        /// </summary>
        public event MouseButtonEventHandler DataRecordPresenterMouseDoubleClicked;

        private static void OnDataRecordPresenterMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var presenter = (DataRecordPresenter)sender;
            if (presenter.IsHeaderRecord)
                return;
            DependencyObject parent = presenter;
            // The climb stops at the nearest enclosing RMDataGrid; a presenter outside any
            // RMDataGrid ends at null, and nothing is raised.
            while (parent != null && !(parent is RMDataGrid))
                parent = VisualTreeHelper.GetParent(parent);
            (parent as RMDataGrid)?.DataRecordPresenterMouseDoubleClicked?.Invoke(presenter, e);
        }
    }
}
