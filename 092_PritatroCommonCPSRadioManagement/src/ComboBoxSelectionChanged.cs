/*
 * Provides an attached Command property for a standard WPF ComboBox. The first assignment creates
 * a ComboBoxSelectionChangedCommandBehavior, which subscribes to SelectionChanged, and stores it
 * in a private attached property on that combo box. Later assignments find the stored behavior and
 * change only its command, so the event is subscribed once per combo box however often the binding
 * updates.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class ComboBoxSelectionChanged
    {
        #region Command 
        /// <summary>
        /// Registered with a change callback; that callback, not the getter or setter, is where the
        /// behavior gets installed.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
                                                typeof (ICommand), typeof (ComboBoxSelectionChanged),
                                                new PropertyMetadata(OnSelectCommandCallback));


        public static ICommand GetCommand(ComboBox comboBox)
        {
            return comboBox.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(ComboBox comboBox, ICommand command)
        {
            comboBox.SetValue(CommandProperty, command);
        }
        #endregion

        #region ComboBoxSelectionChangedCommandBehaviorProperty

        /// <summary>
        /// Hidden slot for the behavior. It is registered without metadata, so its default is null.
        /// </summary>
        static readonly DependencyProperty ComboBoxSelectionChangedCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("ComboBoxSelectionChangedCommandBehavior",
                                                typeof (ComboBoxSelectionChangedCommandBehavior), typeof (ComboBoxSelectionChanged),
                                                null);
        #endregion


        /// <summary>
        /// As in the tree hooks, an existing behavior is reused: a later assignment only replaces its
        /// command.
        /// </summary>
        static void OnSelectCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var comboBox = dependencyObject as ComboBox;

            var behavior = comboBox.GetValue(ComboBoxSelectionChangedCommandBehaviorProperty) as ComboBoxSelectionChangedCommandBehavior;
            if (behavior == null)
            {
                // Creating the behavior subscribes it to the combo box, and storing it keeps it
                // reachable from the control.
                behavior = new ComboBoxSelectionChangedCommandBehavior(comboBox);
                comboBox.SetValue(ComboBoxSelectionChangedCommandBehaviorProperty, behavior);
            }
            behavior.Command = e.NewValue as ICommand;
        }
    }
}
