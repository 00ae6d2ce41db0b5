/*
 * Provides an attached Command property for XamComboEditor. The first time a command is set, it
 * wires a ComboBoxSelectSetRequestedCommandBehavior to the editor. The behavior is kept in a
 * second, private attached property on the same editor, so the change callback can find it again
 * and the editor keeps it referenced. Setting Command again, including to null, only swaps the
 * command the existing behavior executes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.Editors;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class ComboBoxSelectSetRequested
    {
        /// <summary>
        /// The property-changed callback is what installs the behavior, so assigning this property
        /// from XAML, a binding or SetCommand all lead to OnSelectCommandCallback.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command",
                                                typeof(ICommand), typeof(ComboBoxSelectSetRequested),
                                                new PropertyMetadata(OnSelectCommandCallback));


        public static ICommand GetCommand(XamComboEditor xamComboEditor)
        {
            return xamComboEditor.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(XamComboEditor xamComboEditor, ICommand command)
        {
            xamComboEditor.SetValue(CommandProperty, command);
        }
        #region ComboBoxSelectSetRequestedCommandBehaviorProperty

        /// <summary>
        /// Private per-editor slot for the behavior. It has no metadata, so it reads null until the
        /// first callback fills it.
        /// </summary>
        static readonly DependencyProperty ComboBoxSelectSetRequestedCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("ComboBoxSelectSetRequestedCommandBehavior",
                                                typeof(ComboBoxSelectSetRequestedCommandBehavior), typeof(ComboBoxSelectSetRequested),
                                                null);
        #endregion

        /// <summary>
        /// The first assignment builds the behavior; later ones only replace its command.
        /// </summary>
        static void OnSelectCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var xamComboEditor = dependencyObject as XamComboEditor;

            // This lookup stops a second behavior, and so a second ValueChanged subscription, from
            // being created when Command changes.
            var behavior = xamComboEditor.GetValue(ComboBoxSelectSetRequestedCommandBehaviorProperty) as ComboBoxSelectSetRequestedCommandBehavior;
            if (behavior == null)
            {
                behavior = new ComboBoxSelectSetRequestedCommandBehavior(xamComboEditor);
                xamComboEditor.SetValue(ComboBoxSelectSetRequestedCommandBehaviorProperty, behavior);
            }
            behavior.Command = e.NewValue as ICommand;
        }
    }
}
