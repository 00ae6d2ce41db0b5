/*
 * Lets a XamDataGrid run a bound ICommand when a cell is leaving edit mode. Setting the public
 * Command attached property fires the callback. The callback keeps one
 * DataGridEditModeEndingCommandBehavior per grid in a private attached property and hands it the
 * new command. The behavior does the event handling.
 */
using Infragistics.Windows.DataPresenter;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class DataGridEditModeEnding
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(DataGridEditModeEnding), new PropertyMetadata(OnSetCommandCallback));
        /// <summary>
        /// Private storage for the behavior. Only the callback reads or writes it, which keeps it
        /// to one behavior per grid.
        /// </summary>
        private static readonly DependencyProperty DataGridEditModeEndingCommandBehaviorProperty =
          DependencyProperty.RegisterAttached("DataGridEditModeEndingCommandBehavior",
          typeof(DataGridEditModeEndingCommandBehavior), typeof(DataGridEditModeEnding));

        /// <summary>
        /// The first Command set adds a behavior and its EditModeEnding handler; later changes update
        /// that behavior's command.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // The direct cast throws InvalidCastException if Command is set on anything other than
            // a XamDataGrid.
            XamDataGrid dataGrid = (XamDataGrid)dependencyObject;
            // On the first callback nothing is stored yet, so the as-cast gives null and a
            // behavior is built.
            var behavior = dataGrid.GetValue(DataGridEditModeEndingCommandBehaviorProperty) as DataGridEditModeEndingCommandBehavior;
            if (behavior == null)
            {
                behavior = new DataGridEditModeEndingCommandBehavior(dataGrid);
                dataGrid.SetValue(DataGridEditModeEndingCommandBehaviorProperty, behavior);
            }
            // Setting Command to null keeps the behavior and its event subscription and only
            // clears the command it runs.
            behavior.Command = e.NewValue as ICommand;
        }

        #region Attached Properties

        public static ICommand GetCommand(XamDataGrid dataGrid)
        {
            return dataGrid.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(XamDataGrid dataGrid, ICommand command)
        {
            dataGrid.SetValue(CommandProperty, command);
        }

        #endregion
    }
}
