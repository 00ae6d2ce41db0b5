/*
 * Gives a XamComboEditor a Command attached property. The change callback creates one
 * FieldSelectedChangedCommandBehavior per editor, stores it in a private attached property, and
 * passes each new command to it. GetCommand and SetCommand are the typed accessors XAML uses.
 */
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class FieldSelectedChanged
    {
        /// <summary>
        /// The callback runs only when the effective value changes. Assigning the same command
        /// again does nothing, and assigning null before any command has been set creates no
        /// behavior.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command", typeof (ICommand), typeof (FieldSelectedChanged), new PropertyMetadata(OnSelectCommandCallback));
        /// <summary>
        /// This is the private slot that holds the behavior. Because it is reachable only here,
        /// exactly one behavior is created per editor.
        /// </summary>
        private static readonly DependencyProperty FieldSelectedChangedCommandBehaviorProperty = DependencyProperty.RegisterAttached("FieldSelectedChangedCommandBehavior", typeof (FieldSelectedChangedCommandBehavior), typeof (FieldSelectedChanged), null);

        /// <summary>
        /// The first Command value creates the behavior and its event subscriptions; later changes
        /// update the stored behavior's command.
        /// </summary>
        private static void OnSelectCommandCallback(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // The direct cast requires a XamComboEditor target. Any other element throws
            // InvalidCastException.
            XamComboEditor comboBox = (XamComboEditor)dependencyObject;
            FieldSelectedChangedCommandBehavior behavior = comboBox.GetValue(FieldSelectedChangedCommandBehaviorProperty) as FieldSelectedChangedCommandBehavior;
            if (behavior == null)
            {
                behavior = new FieldSelectedChangedCommandBehavior(comboBox);
                comboBox.SetValue(FieldSelectedChangedCommandBehaviorProperty, behavior);
            }
            // A null command leaves the behavior and its event handlers attached.
            behavior.Command = e.NewValue as ICommand;
        }


        public static ICommand GetCommand(XamComboEditor xamComboEditor)
        {
            return xamComboEditor.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(XamComboEditor xamComboEditor, ICommand command)
        {
            xamComboEditor.SetValue(CommandProperty, command);
        }

    }
}
