/*
 * Gives a ListBox a Command attached property that runs on selection changes. The change callback
 * stores one ListBoxSelectionChangedCommandBehavior per list box in a private attached property
 * and updates that behavior's command on each later change.
 */
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class ListBoxSelectionChanged
    {
        /// <summary>
        /// The callback fires only when the value changes. Setting null while the value is still
        /// the default null creates nothing.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(ListBoxSelectionChanged), new PropertyMetadata(OnCheckChangedCommandCallback));
        /// <summary>
        /// The field is registered under the name "FieldCheckedCommandBehavior". Because the field
        /// is private, it is reached only through this reference, never by that name.
        /// </summary>
        private static readonly DependencyProperty ListBoxSelectionChangedCommandBehavior = DependencyProperty.RegisterAttached("FieldCheckedCommandBehavior", typeof(ListBoxSelectionChangedCommandBehavior), typeof(ListBoxSelectionChanged), null);

        /// <summary>
        /// The first Command value creates the behavior and its subscription; later changes update
        /// the stored behavior's command.
        /// </summary>
        private static void OnCheckChangedCommandCallback(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // The direct cast requires a ListBox. Any other element throws InvalidCastException.
            ListBox listBox = (ListBox)dependencyObject;
            ListBoxSelectionChangedCommandBehavior behavior = listBox.GetValue(ListBoxSelectionChangedCommandBehavior) as ListBoxSelectionChangedCommandBehavior;
            if (behavior == null)
            {
                behavior = new ListBoxSelectionChangedCommandBehavior(listBox);
                listBox.SetValue(ListBoxSelectionChangedCommandBehavior, behavior);
            }
            // Clearing Command keeps the behavior and its SelectionChanged handler but clears the
            // command it runs.
            behavior.Command = e.NewValue as ICommand;
        }


        public static ICommand GetCommand(ListBox listBox)
        {
            return listBox.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(ListBox listBox, ICommand command)
        {
            listBox.SetValue(CommandProperty, command);
        }
    }
}
