/*
 * Raises a bound command whenever a XamDataGrid cell leaves edit mode with a changed value.
 * Setting the attached Command property on a grid runs the change callback. The callback creates
 * one DataGridEditModeEndedCommandBehavior, keeps it on the grid through a private attached
 * property and hands it the command. The behavior subscribes to EditModeEnded in its constructor.
 * For each changed cell it passes a two-element array of the row's data item and the field name to
 * the command.
 */
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Microsoft.Practices.Prism.Commands;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class DataGridEditModeEnded
    {
        /// <summary>
        /// Registered with a change callback, so assigning a value from XAML or SetCommand is what
        /// wires up the behavior; a grid that never gets a value has no handler.
        /// </summary>
        public static readonly DependencyProperty CommandProperty
            = DependencyProperty.RegisterAttached("Command",
                                                  typeof(ICommand), typeof(DataGridEditModeEnded),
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
            var behavior = grid.GetValue(EditModeEndedCommandBehaviorProperty) as DataGridEditModeEndedCommandBehavior;
            if (behavior == null)
            {
                behavior = new DataGridEditModeEndedCommandBehavior(grid);
                grid.SetValue(EditModeEndedCommandBehaviorProperty, behavior);
            }
            // Clearing the property stores null as the command, but the behavior and its
            // EditModeEnded subscription stay on the grid.
            behavior.Command = e.NewValue as ICommand;
        }

        /// <summary>
        /// Private per-grid slot for the behavior; because the grid holds it, the behavior stays
        /// reachable as long as the grid is, and a later Command assignment finds and reuses it.
        /// </summary>
        private static readonly DependencyProperty EditModeEndedCommandBehaviorProperty =
            DependencyProperty.RegisterAttached(
                "DataGridEditModeEndedCommandBehavior", typeof (DataGridEditModeEndedCommandBehavior),
                typeof (DataGridEditModeEnded), null);
    }

    public class DataGridEditModeEndedCommandBehavior : CommandBehaviorBase<XamDataGrid>
    {
        public DataGridEditModeEndedCommandBehavior(XamDataGrid grid) : base(grid)
        {
            grid.EditModeEnded += EditModeEnded;
        }

        private void EditModeEnded(object sender, EditModeEndedEventArgs e)
        {
            // Cells whose value was not modified are ignored, so entering and leaving a cell
            // without typing never runs the command.
            if (!e.Cell.IsDataChanged)
            {
                return;
            }

            var changedProperty = e.Cell.Field.Name;
            var source = e.Cell.Record.DataItem;
            if (source != null)
            {
                // The command receives object[] { dataItem, fieldName }, e.g. { item, "Alias" }
                // after editing the Alias column; a record with no data item is skipped.
                var parameter = new[] { source, changedProperty };
                CommandParameter = parameter;
                ExecuteCommand();
            }
        }
    }
}
