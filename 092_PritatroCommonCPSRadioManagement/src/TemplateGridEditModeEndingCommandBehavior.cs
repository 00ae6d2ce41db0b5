/*
 * Runs the bound command when an RMTemplateList ends edit mode. The Infragistics edit args are
 * carried inside the routed event, and the edit is rejected if the command throws.
 */
using Infragistics.Windows.DataPresenter.Events;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class TemplateGridEditModeEndingCommandBehavior : CommandBehaviorBase<RMTemplateList>
    {
        public TemplateGridEditModeEndingCommandBehavior(RMTemplateList templateList)
            : base(templateList)
        {
            templateList.EditModeEnding += new RoutedEventHandler(templateList_EditModeEnding);
        }

        private void templateList_EditModeEnding(object sender, RoutedEventArgs e)
        {
            // The routed event's OriginalSource must hold the EditModeEndingEventArgs. Anything
            // else makes this cast throw.
            EditModeEndingEventArgs editModeEndingEventArgs = (EditModeEndingEventArgs)e.OriginalSource;
            this.CommandParameter = BehaviorHelper.GetParametersForDataGridEditModeEndingEvent(editModeEndingEventArgs);
            // A null parameter from the helper means the command is not run.
            if (this.CommandParameter == null)
            {
                return;
            }
            try
            {
                ExecuteCommand();
            }
            catch
            {
                // An exception from the command sets AcceptChanges to false, so the edited value
                // is not kept.
                editModeEndingEventArgs.AcceptChanges = false;
            }
        }
    }
}
