/*
 * Backs the popup that reports sets rejected by a copy-set-from operation, using a
 * ShowRejectedSet_CopySetFrom_Context passed in at construction. The context's NoAcceptedSet flag
 * chooses the warning text and hides the OK button. The continue command sets
 * ConfirmedContinueOthers to true on that same context and then closes the popup, so the choice
 * stays on the context after the popup is gone.
 */
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public class ShowRejectSet_CopySetFrom_ViewModel : PopoupViewModelBase
    {
        public ShowRejectSet_CopySetFrom_ViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, ShowRejectedSet_CopySetFrom_Context showRejectedSet_CopySetFrom_Context)
            : base(eventAggregator, commandHandler)
        {
            ShowRejectedSetCopySetFrom_Context = showRejectedSet_CopySetFrom_Context;
            CopySetFrom_ContinueToCopyOthers_Command = new DelegateCommand<object>(CopySetFrom_ContinueToCopyOthers);

        }
        public DelegateCommand<object> CopySetFrom_ContinueToCopyOthers_Command { get; set; }
        private void CopySetFrom_ContinueToCopyOthers(object obj)
        {
            // The flag is written before the close so it is already set when CloseCommand runs.
            ShowRejectedSetCopySetFrom_Context.ConfirmedContinueOthers = true;
            CloseCommand.Execute();
        }
        public ShowRejectedSet_CopySetFrom_Context ShowRejectedSetCopySetFrom_Context { get; set; }
        public string WarningMessage
        {
            get
            {
                // When no set was accepted a separate notification text is shown instead of the
                // general rejection notice.
                return ShowRejectedSetCopySetFrom_Context.NoAcceptedSet ? Resources.CopySetFrom_Reject_Notification_NoAcceptSet : Resources.CopySetFrom_Reject_Notification;
            }
        }
        public Visibility OKButtonVisibility
        {
            get
            {
                // When no set was accepted, the OK button is collapsed.
                return ShowRejectedSetCopySetFrom_Context.NoAcceptedSet ? Visibility.Collapsed : Visibility.Visible;
            }
        }
    }
}
