/*
 * Confirms leaving a set. The save command marks the shared context as confirmed and closes the
 * popup, so the IsConfirmed flag on the context is what records the user's choice. Closing any
 * other way leaves the flag untouched.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    public class LeaveSetConfirmationViewModel : PopoupViewModelBase
    {
        public LeaveSetConfirmationViewModel(IEventAggregator eventAggregator, LeaveSetConfirmationContext leaveSetConfirmationContext)
            : base(eventAggregator)
        {
            LeaveSetConfirmationContext = leaveSetConfirmationContext;
            // No can-execute check is given, so this command is always enabled.
            SaveCommand = new DelegateCommand(Save);
        }

        public LeaveSetConfirmationContext LeaveSetConfirmationContext { get; private set; }

        public DelegateCommand SaveCommand { get; private set; }

        private void Save()
        {
            LeaveSetConfirmationContext.IsConfirmed = true;
            CloseCommand.Execute();
        }
    }
}
