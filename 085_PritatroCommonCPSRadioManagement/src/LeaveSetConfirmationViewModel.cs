/*
 * Confirms leaving a set from a popup. Save runs a server access check chosen by the context's
 * option, then sets IsConfirmed on the shared context and closes the popup, so the result travels
 * back on that context.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public class LeaveSetConfirmationViewModel : PopoupViewModelBase
    {
        public LeaveSetConfirmationViewModel(IEventAggregator eventAggregator, LeaveSetConfirmationContext leaveSetConfirmationContext)
            : base(eventAggregator)
        {
            this.LeaveSetConfirmationContext = leaveSetConfirmationContext;
            this.SaveCommand = new DelegateCommand(Save);
        }

        public LeaveSetConfirmationContext LeaveSetConfirmationContext { get; }
        public DelegateCommand SaveCommand { get; private set; }

        /// <summary>
        /// When the set is saved over an existing one, modify access is checked on its
        /// configuration id, and only if that id has a value. A new set is checked for write
        /// access. Any other option skips the check. If a check throws, IsConfirmed stays unset and
        /// the popup does not close.
        /// </summary>
        private void Save()
        {
            if (LeaveSetConfirmationContext.Option == LeaveSetOption.SaveAsExistingSet)
            {
                if (LeaveSetConfirmationContext.ConfigurationId.HasValue)
                {
                    ServerAccessor.GetInstance().CheckAccessForConfigurationResource(LeaveSetConfirmationContext.ConfigurationId.ToString(), "modify");
                }
            }
            else if (LeaveSetConfirmationContext.Option == LeaveSetOption.SaveAsNewSet)
            {
                ServerAccessor.GetInstance().CheckAccessForResource("SaveSetAs", "write");
            }
            LeaveSetConfirmationContext.IsConfirmed = true;
            this.CloseCommand.Execute();
        }
    }
}
