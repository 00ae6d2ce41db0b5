/*
 * Backs a popup that asks whether to go ahead with saving a set. Its one command sets IsConfirmed
 * on the shared context and closes the popup. The command is enabled only while the context's
 * CanProceedAnyway flag is true.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Command;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public class SaveSetConfirmationViewModel : PopoupViewModelBase
    {
        public SaveSetConfirmationViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, SaveSetConfirmationContext saveSetConfirmationContext)
            : base(eventAggregator, commandHandler)
        {
            this.SaveSetConfirmationContext = saveSetConfirmationContext;
            this.ProceedAnywayCommand = new DelegateCommand(ProceedAnyway, CanProceedAnyway);
        }
        public SaveSetConfirmationContext SaveSetConfirmationContext { get; }
        public DelegateCommand ProceedAnywayCommand { get; private set; }

        /// <summary>
        /// The flag is set before closing, so the context already carries the answer when the popup
        /// goes away.
        /// </summary>
        private void ProceedAnyway()
        {
            SaveSetConfirmationContext.IsConfirmed = true;
            this.CloseCommand.Execute();
        }
        private bool CanProceedAnyway()
        {
            return SaveSetConfirmationContext.CanProceedAnyway;
        }
    }
}
