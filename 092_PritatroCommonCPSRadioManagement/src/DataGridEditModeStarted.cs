/*
 * Raises a bound command whenever a XamDataGrid cell enters edit mode. The attached Command
 * property's change callback creates one DataGridEditModeStartedCommandBehavior per grid, stores
 * it in a private attached property and gives it the command. The behavior subscribes to
 * EditModeStarted and passes the grid's active data item together with the edited field's name.
 * Unlike the edit-ended counterpart, it fires whether or not any value ends up changing.
 */
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Microsoft.Practices.Prism.Commands;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class DataGridEditModeStarted
    {
        public static readonly DependencyProperty CommandProperty
            = DependencyProperty.RegisterAttached("Command",
                                                  typeof(ICommand), typeof(DataGridEditModeStarted),
                                                  new PropertyMetadata(OnSetCommandCallback));

        public static ICommand GetCommand(XamDataGrid grid)
        {
            return grid.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(XamDataGrid grid, ICommand command)
        {
            grid.SetValue(CommandProperty, command);
        }

        /// <summary>
        /// One behavior is created per grid and reused, so setting Command again replaces its command.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // Only XamDataGrid targets are supported; for any other element grid is null here.
            var grid = dependencyObject as XamDataGrid;
            var behavior = grid.GetValue(EditModeStartedCommandBehaviorProperty) as DataGridEditModeStartedCommandBehavior;
            if (behavior == null)
            {
                behavior = new DataGridEditModeStartedCommandBehavior(grid);
                grid.SetValue(EditModeStartedCommandBehaviorProperty, behavior);
            }
            behavior.Command = e.NewValue as ICommand;
        }

        /// <summary>
        /// Per-grid storage for the behavior, so a second Command assignment reuses it instead of
        /// adding another EditModeStarted handler.
        /// </summary>
        private static readonly DependencyProperty EditModeStartedCommandBehaviorProperty =
            DependencyProperty.RegisterAttached(
                "DataGridEditModeStartedCommandBehavior", typeof (DataGridEditModeStartedCommandBehavior),
                typeof (DataGridEditModeStarted), null);
    }

    public class DataGridEditModeStartedCommandBehavior : CommandBehaviorBase<XamDataGrid>
    {
        public DataGridEditModeStartedCommandBehavior(XamDataGrid grid)
            : base(grid)
        {
            grid.EditModeStarted += EditModeStarted;
        }

        private void EditModeStarted(object sender, EditModeStartedEventArgs e)
        {
           //RadioManagement-7520
           if (TargetObject.ActiveDataItem != null)
            {
                // The item comes from the grid's ActiveDataItem (TargetObject is the grid passed
                // to the constructor), not from the cell's record, and with no active item nothing
                // runs. The field name stays an empty string when the event carries no cell or
                // field, so the array always has two entries.
                var changedProperty = string.Empty;
                if (e != null && e.Cell != null && e.Cell.Field != null)
                {
                    changedProperty = e.Cell.Field.Name;
                }
                // Same parameter shape as the edit-ended command: object[] { activeItem, fieldName
                // }, e.g. { item, "Alias" } when editing the Alias column, or { item, "" } when no
                // cell is available.
                var parameter = new[] { TargetObject.ActiveDataItem, changedProperty };

                CommandParameter = parameter;
                ExecuteCommand();
            }
        }
    }
}
