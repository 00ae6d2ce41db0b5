using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using System.Windows.Input;


namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    /// <summary>
    /// Attached "Command" property that hands column sorting on a XamDataGrid to a view-model
    /// command.
    /// </summary>
    public static class GridSort
    {
        #region Attached Properties

        public static readonly DependencyProperty CommandProperty =
                DependencyProperty.RegisterAttached("Command", typeof(ICommand),
                typeof(GridSort),
                new PropertyMetadata(OnSetCommandCallback));

        public static ICommand GetCommand(XamDataGrid grid)
        {
            return grid.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(XamDataGrid grid, ICommand command)
        {
            grid.SetValue(CommandProperty, command);
        }

        #endregion

        #region SortByColumnBehavior Property

        /// <summary>
        /// Holds the behavior on the grid so it lives as long as the grid does.
        /// </summary>
        private static readonly DependencyProperty GridSortByColumnBehaviorrProperty =
                DependencyProperty.RegisterAttached("GridSortByColumnBehavior",
                typeof(GridSortByColumnBehavior), typeof(GridSort), null);

        #endregion

        #region Methods

        /// <summary>
        /// The first set of Command adds the behavior and its Sorting handler; later changes
        /// reuse that behavior and only replace its command.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e)
        {
            // With the "as" cast, a non-grid target gives null, and the lookup below then throws.
            XamDataGrid grid = dependencyObject as XamDataGrid;
            var behavior = grid.GetValue(GridSortByColumnBehaviorrProperty) as GridSortByColumnBehavior;
            if (behavior == null)
            {
                behavior = new GridSortByColumnBehavior(grid);
                grid.SetValue(GridSortByColumnBehaviorrProperty, behavior);
            }
            behavior.Command = e.NewValue as ICommand;
        }

        #endregion
    }
}
