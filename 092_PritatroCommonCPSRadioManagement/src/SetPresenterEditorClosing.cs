/*
 * Gives an RMSetPresenter a Command attached property that runs on its EditorClosing event. The
 * change callback stores one SetPresenterEditorClosingCommandBehavior per presenter in a private
 * attached property and passes each new command to it.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class SetPresenterEditorClosing
    {
        /// <summary>
        /// The callback fires only when the effective value changes. Setting null while the value
        /// is still the default null creates no behavior.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(SetPresenterEditorClosing), new PropertyMetadata(OnSetCommandCallback));
        /// <summary>
        /// This is private storage for the behavior. Only the callback reads or writes it, so
        /// repeated command changes reuse one instance.
        /// </summary>
        private static readonly DependencyProperty SetPresenterEditorClosingCommandBehaviorProperty = DependencyProperty.RegisterAttached("SetPresenterEditorClosingCommandBehavior", typeof(SetPresenterEditorClosingCommandBehavior), typeof(SetPresenterEditorClosing), null);

        /// <summary>
        /// The behavior and its handler are created once per presenter; later changes of Command
        /// update the stored one.
        /// </summary>
        private static void OnSetCommandCallback(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // The direct cast requires an RMSetPresenter. Any other element throws
            // InvalidCastException.
            RMSetPresenter setPresenter = (RMSetPresenter)dependencyObject;
            SetPresenterEditorClosingCommandBehavior behavior = setPresenter.GetValue(SetPresenterEditorClosingCommandBehaviorProperty) as SetPresenterEditorClosingCommandBehavior;
            if (behavior == null)
            {
                behavior = new SetPresenterEditorClosingCommandBehavior(setPresenter);
                setPresenter.SetValue(SetPresenterEditorClosingCommandBehaviorProperty, behavior);
            }
            // A null command keeps the behavior and its handler attached and only clears what it
            // runs.
            behavior.Command = e.NewValue as ICommand;
        }


        public static ICommand GetCommand(RMSetPresenter setPresenter)
        {
            return setPresenter.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(RMSetPresenter setPresenter, ICommand command)
        {
            setPresenter.SetValue(CommandProperty, command);
        }

    }
}
