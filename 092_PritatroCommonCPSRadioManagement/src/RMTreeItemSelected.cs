/*
 * Gives an RMTreeComboEditor a Command attached property. The change callback creates one
 * RMTreeComboCommandBehavior per editor and keeps it in a private attached property. Later changes
 * only update that behavior's command.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class RMTreeItemSelected
    {

        /// <summary>
        /// The callback runs only when the value changes. Setting null while the value is still the
        /// default null does nothing.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(RMTreeItemSelected), new PropertyMetadata(OnSelectCommandCallback));
        /// <summary>
        /// The name "FieldSelectedChangedCommandBehavior" is also used in FieldSelectedChanged.
        /// Registration is keyed by name together with owner type, and the owner here is
        /// RMTreeItemSelected, so the two do not collide.
        /// </summary>
        private static readonly DependencyProperty FieldSelectedChangedCommandBehaviorProperty = DependencyProperty.RegisterAttached("FieldSelectedChangedCommandBehavior", typeof(RMTreeComboCommandBehavior), typeof(RMTreeItemSelected), null);

        /// <summary>
        /// The first Command value creates the behavior and subscription; later changes update the
        /// stored behavior's command.
        /// </summary>
        private static void OnSelectCommandCallback(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // The direct cast requires an RMTreeComboEditor. Other elements throw
            // InvalidCastException.
            RMTreeComboEditor comboBox = (RMTreeComboEditor)dependencyObject;
            RMTreeComboCommandBehavior existing = comboBox.GetValue(FieldSelectedChangedCommandBehaviorProperty) as RMTreeComboCommandBehavior;
            if (existing != null)
            {
                existing.Command = e.NewValue as ICommand;
                // Returning here avoids building a second behavior that would add another
                // SelectedItemChanged handler.
                return;
            }
            // The object initializer sets Command before the behavior is stored, so it is never
            // stored without it.
            RMTreeComboCommandBehavior behavior = new RMTreeComboCommandBehavior(comboBox)
            {
                Command = e.NewValue as ICommand
            };
            comboBox.SetValue(FieldSelectedChangedCommandBehaviorProperty, behavior);
        }

        public static ICommand GetCommand(RMTreeComboEditor editor)
        {
            return editor.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(RMTreeComboEditor editor, ICommand command)
        {
            editor.SetValue(CommandProperty, command);
        }
    }
}
