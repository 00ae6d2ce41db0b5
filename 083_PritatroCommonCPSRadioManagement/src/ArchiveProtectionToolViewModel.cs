/*
 * View model for the archive protection popup, exported for MEF, which validates the password
 * fields in a shared ProtectArchiveContext and runs the protect command through the command
 * handler. An edit to any of the three password objects, except a change to ExceptionMessage,
 * clears the error text and makes ProtectArchiveCommand re-query
 * CanChangeArchiveProtectionPassword. That check first compares the new and confirm values and
 * then defers to the handler's own CanExecute. Running the command produces archive bytes, stores
 * them under the archive id and closes the popup. Failures become an error message on the context.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    [Export]
    public class ArchiveProtectionToolViewModel : PopoupViewModelBase
    {
        [ImportingConstructor]
        public ArchiveProtectionToolViewModel(
            IEventAggregator eventAggregator,
            ICommandHandler commandHandler,
            ProtectArchiveContext archiveProtectionToolContext)
            : base(eventAggregator, commandHandler)
        {
            ProtectArchiveContext = archiveProtectionToolContext;
            // All three password objects share one handler, so any edit re-validates the whole
            // form.
            ProtectArchiveContext.NewPassword.PropertyChanged += ChangePassword_PropertyChanged;
            ProtectArchiveContext.ConfirmNewPassword.PropertyChanged += ChangePassword_PropertyChanged;
            ProtectArchiveContext.CurrentPassword.PropertyChanged += ChangePassword_PropertyChanged;

            ProtectArchiveCommand = new DelegateCommand(ChangePassword, CanChangeArchiveProtectionPassword);
        }

        public ProtectArchiveContext ProtectArchiveContext
        {
            get;
            set;
        }

        public bool NewPasswordsMatch
        {
            get;
            set;
        }

        public string PasswordMismatchErrorMessage
        {
            get
            {
                return NewPasswordsMatch ? string.Empty : Resources.PasswordMismatch;
            }
        }

        public DelegateCommand ProtectArchiveCommand
        {
            get;
        }

        void ChangePassword()
        {
            try
            {
                // The bytes returned by the protect step are passed with ArchiveId to the update
                // step, so the update runs only after protection succeeds. A CommandHandler that
                // lacks this interface throws at the cast, and the catch below reports it.
                byte[] archiveData = ((IArchivePasswordICommandImplementation)CommandHandler).ProtectArchiveCommand.Execute(ProtectArchiveContext) as byte[];
                ((IArchivePasswordICommandImplementation)CommandHandler).UpdateArchivePasswordCommand.Execute(archiveData, ProtectArchiveContext.ArchiveId);
                // The popup closes only when both commands finish without throwing; on failure it
                // stays open showing the message.
                CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                ProtectArchiveContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        bool CanChangeArchiveProtectionPassword()
        {
            try
            {
                ValidateNewPasswordsMatch();
                // The && short-circuits, so with mismatched passwords the handler's CanExecute is
                // never called.
                return NewPasswordsMatch && ((IArchivePasswordICommandImplementation)CommandHandler).ProtectArchiveCommand.CanExecute(ProtectArchiveContext);
            }
            catch (Exception ex)
            {
                // The message returned here is discarded, so an error during the check only
                // disables the command without showing text.
                ExceptionHandler.Receive(ex);
                return false;
            }
        }

        private void ChangePassword_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // ExceptionMessage changes are skipped so that only password edits clear the error and
            // re-run validation.
            if(e.PropertyName == "ExceptionMessage")
            {
                return;
            }
            ProtectArchiveContext.ExceptionMessage = string.Empty;
            ProtectArchiveCommand.RaiseCanExecuteChanged();
        }

        private void ValidateNewPasswordsMatch()
        {
            NewPasswordsMatch = ProtectArchiveContext.NewPassword.PasswordValue == ProtectArchiveContext.ConfirmNewPassword.PasswordValue;
            // For example, new "abc" and confirm "abd" set NewPasswordsMatch to false and put the
            // mismatch text into ExceptionMessage. Matching values write an empty string, which
            // also wipes any earlier error on each CanExecute query.
            ProtectArchiveContext.ExceptionMessage = PasswordMismatchErrorMessage;
        }
    }
}
