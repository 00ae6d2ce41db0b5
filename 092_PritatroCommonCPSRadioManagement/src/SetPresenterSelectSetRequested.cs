/*
 * Gives an RMSetPresenter a Command attached property that runs when the presenter raises
 * SelectSetRequested. The change callback creates one
 * SetPresenterSelectSetRequestedCommandBehavior per presenter, keeps it in a private attached
 * property, and gives it each new command.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class SetPresenterSelectSetRequested
    {
        /// <summary>
        /// The callback runs only when the value changes. Setting the same command again does
        /// nothing, and setting null before any command has been set creates no behavior.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(SetPresenterSelectSetRequested), new PropertyMetadata(OnSetCommandCallback));
        /// <summary>
        /// This is private storage for the behavior. Since only the callback touches it, exactly
        /// one instance exists per presenter.
        /// </summary>
        private static readonly DependencyProperty SetPresenterSelectSetRequestedCommandBehaviorProperty = DependencyProperty.RegisterAttached("SetPresenterSelectSetRequestedCommandBehavior", typeof(SetPresenterSelectSetRequestedCommandBehavior), typeof(SetPresenterSelectSetRequested), null);

        /// <summary>
        /// The behavior and its subscription are created once per presenter; later changes of
        /// Command update the stored one.
        /// </summary>
        private static void OnSetCommandCallback(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // The direct cast requires an RMSetPresenter. Other elements throw
            // InvalidCastException.
            RMSetPresenter setPresenter = (RMSetPresenter)dependencyObject;
            SetPresenterSelectSetRequestedCommandBehavior behavior = setPresenter.GetValue(SetPresenterSelectSetRequestedCommandBehaviorProperty) as SetPresenterSelectSetRequestedCommandBehavior;
            if (behavior == null)
            {
                behavior = new SetPresenterSelectSetRequestedCommandBehavior(setPresenter);
                setPresenter.SetValue(SetPresenterSelectSetRequestedCommandBehaviorProperty, behavior);
            }
            // Setting null clears the command but leaves the behavior subscribed.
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
