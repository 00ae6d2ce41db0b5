/*
 * Provides an attached Command property for XamCheckEditor. Setting it runs
 * OnCheckChangedCommandCallback, which on first use creates a FieldCheckChangedCommandBehavior for
 * the editor with the new command and stores it in a private attached property. Later assignments
 * only replace the command on that stored instance. GetCommand and SetCommand are the static
 * accessors WPF expects for the attached property.
 */
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class FieldCheckChanged
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command",
                                                                                                         typeof (
                                                                                                             ICommand),
                                                                                                         typeof (
                                                                                                             FieldCheckChanged
                                                                                                             ),
                                                                                                         new PropertyMetadata
                                                                                                             (OnCheckChangedCommandCallback));

        /// <summary>
        /// Per-editor storage; keeping the behavior here lets repeated Command assignments reuse it
        /// instead of constructing another one.
        /// </summary>
        private static readonly DependencyProperty FieldCheckChangedCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("FieldCheckedCommandBehavior",
                typeof(FieldCheckChangedCommandBehavior),
                typeof(FieldCheckChanged), null);

        private static void OnCheckChangedCommandCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e)
        {
            //RadioManagement-6656, the original behavior will not be successfully
            //win32 checkbox in XamDataGrid, add changed behavior
            var checkBox = (XamCheckEditor)dependencyObject;

            var behavior = checkBox.GetValue(FieldCheckChangedCommandBehaviorProperty) as FieldCheckChangedCommandBehavior;

            if (behavior == null)
            {
                // The command is assigned before the behavior is stored, so the stored instance
                // always carries the first value.
                behavior = new FieldCheckChangedCommandBehavior(checkBox) { Command = e.NewValue as ICommand };

                checkBox.SetValue(FieldCheckChangedCommandBehaviorProperty, behavior);
            }
            else
            {
                // A null or non-ICommand value clears the command but leaves the behavior attached
                // to the editor.
                behavior.Command = e.NewValue as ICommand;
            }
        }

        public static ICommand GetCommand(XamCheckEditor checkBox)
        {
            return checkBox.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(XamCheckEditor checkBox, ICommand command)
        {
            checkBox.SetValue(CommandProperty, command);
        }
    }
}
