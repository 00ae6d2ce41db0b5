/*
 * Backs a confirmation popup shown around saving a set. Proceeding sets IsConfirmed on the shared
 * context and closes the popup. Whether proceeding is allowed comes straight from the context's
 * CanProceedAnyway.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    public class SaveSetConfirmationViewModel : PopoupViewModelBase
    {
        public SaveSetConfirmationViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, SaveSetConfirmationContext saveSetConfirmationContext)
            : base(eventAggregator, commandHandler)
        {
            SaveSetConfirmationContext = saveSetConfirmationContext;
            // Nothing in this class raises CanExecuteChanged, so later changes to CanProceedAnyway
            // are not pushed to the button from here.
            ProceedAnywayCommand = new DelegateCommand(ProceedAnyway, CanProceedAnyway);
        }

        public SaveSetConfirmationContext SaveSetConfirmationContext { get; private set; }

        public DelegateCommand ProceedAnywayCommand { get; private set; }

        private void ProceedAnyway()
        {
            SaveSetConfirmationContext.IsConfirmed = true;
            CloseCommand.Execute();
        }

        private bool CanProceedAnyway()
        {
            return SaveSetConfirmationContext.CanProceedAnyway;
        }        
    }
}
