/*
 * Gives an RMDataGrid a Command attached property that runs whenever its selection changes. The
 * behavior is not stored in an attached property. It is registered with the grid itself through
 * GetBehavior and RegisterBehavior, keyed by the behavior's type, so each grid holds at most one.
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
    public static class DataGridSelectedItemsChanged
    {
        #region Attached Properties

        /// <summary>
        /// The change callback fires only when the value actually changes. Setting null while the
        /// value is still the default null creates no behavior.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
         DependencyProperty.RegisterAttached("Command", typeof(ICommand),
         typeof(DataGridSelectedItemsChanged),
         new PropertyMetadata(OnSetCommandCallback));

        public static ICommand GetCommand(XamDataGrid dataGrid)
        {
            return dataGrid.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(XamDataGrid dataGrid, ICommand command)
        {
            dataGrid.SetValue(CommandProperty, command);
        }

        #endregion


        #region Methods
        private static void OnSetCommandCallback(DependencyObject dependencyObject,
          DependencyPropertyChangedEventArgs e)
        {
            // GetCommand and SetCommand accept any XamDataGrid, but this cast requires an
            // RMDataGrid. Any other grid throws here.
            RMDataGrid dataGrid = (RMDataGrid)dependencyObject;
            var behavior = dataGrid.GetBehavior(typeof(DataGridSelectedItemsChangedCommandBehavior));
            if (behavior == null)
            {
                behavior = new DataGridSelectedItemsChangedCommandBehavior(dataGrid);
                // The behavior is registered under its own runtime type, the same key looked up
                // above, so the next callback finds it.
                dataGrid.RegisterBehavior(behavior.GetType(), behavior);
            }

            // Reassigning Command only swaps the command on the registered behavior. It does not
            // subscribe again.
            behavior.Command = e.NewValue as ICommand;
        }
        #endregion
    }
}
