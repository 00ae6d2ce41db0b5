using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    /// <summary>
    /// Attached "Command" property that routes edit-mode ending in an RMTemplateList to a
    /// view-model command.
    /// </summary>
    public static class TemplateGridEditModeEnding
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(TemplateGridEditModeEnding), new PropertyMetadata(OnSetCommandCallback));
        /// <summary>
        /// No metadata is given, so the default is null until a behavior is stored on the list.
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
        /// Each change of Command adds a behavior and another EditModeEnding handler; the older one
        /// keeps running.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // The hard cast throws for any other control type.
            RMTemplateList templateList = (RMTemplateList)dependencyObject;
            var behavior = new TemplateGridEditModeEndingCommandBehavior(templateList)
            {
                Command = e.NewValue as ICommand
            };
            templateList.SetValue(TemplateGridEditModeEndingCommandBehaviorProperty, behavior);
        }
    }
}
