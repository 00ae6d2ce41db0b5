/*
 * Gives an RMTemplateList a Command attached property for its edit-mode-ending event. The change
 * callback keeps one TemplateGridEditModeEndingCommandBehavior per list in a private attached
 * property and updates its command on later changes.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class TemplateGridEditModeEnding
    {
        /// <summary>
        /// The callback fires only when the value changes. Setting null while the value is still
        /// the default null creates no behavior.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(TemplateGridEditModeEnding), new PropertyMetadata(OnSetCommandCallback));
        /// <summary>
        /// This is private storage for the behavior. It is used only by the callback, which is what
        /// limits each list to one instance.
        /// </summary>
        private static readonly DependencyProperty TemplateGridEditModeEndingCommandBehaviorProperty =
          DependencyProperty.RegisterAttached("TemplateGridEditModeEndingCommandBehavior",
          typeof(TemplateGridEditModeEndingCommandBehavior), typeof(TemplateGridEditModeEnding));

        public static ICommand GetCommand(RMTemplateList templateList)
        {
            return templateList.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommand(RMTemplateList templateList, ICommand command)
        {
            templateList.SetValue(CommandProperty, command);
        }

        /// <summary>
        /// The first Command set adds a behavior and its EditModeEnding handler; later changes update
        /// that behavior's command.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // The direct cast requires an RMTemplateList. Other elements throw
            // InvalidCastException.
            RMTemplateList templateList = (RMTemplateList)dependencyObject;
            var behavior = templateList.GetValue(TemplateGridEditModeEndingCommandBehaviorProperty) as TemplateGridEditModeEndingCommandBehavior;
            if (behavior == null)
            {
                behavior = new TemplateGridEditModeEndingCommandBehavior(templateList);
                templateList.SetValue(TemplateGridEditModeEndingCommandBehaviorProperty, behavior);
            }
            // A null command keeps the behavior and its handler and only clears the command.
            behavior.Command = e.NewValue as ICommand;
        }
    }
}
