/*
 * Runs the dialog for changing the key view password. OK is enabled only while the command
 * handler's change command accepts the context, and that check is repeated whenever either
 * new-password field reports a change. OK and cancel only set the context's Success flag and close
 * the dialog; neither applies the password change in this code.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// A view-model for the Change Key View Password view: it fills the context with the mode and
    /// passwords; OK, once the change command accepts them, marks the context a success and closes.
    /// </summary>
    public class ChangeKeyViewPasswordViewModel : PopoupViewModelBase
    {
        public ChangeKeyViewPasswordViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, ChangeKeyViewPasswordContext changeKeyViewPasswordContext)
            : base(eventAggregator, commandHandler)
        {
            this.ChangeKeyViewPasswordContext = changeKeyViewPasswordContext;
            // Both password fields share one handler, so editing either one clears the old error
            // text and re-checks whether OK is enabled.
            this.ChangeKeyViewPasswordContext.NewKeyViewPassword.PropertyChanged += new PropertyChangedEventHandler(this.ChangeKeyViewPassword_PropertyChanged);
            this.ChangeKeyViewPasswordContext.ConfirmNewKeyViewPassword.PropertyChanged += new PropertyChangedEventHandler(this.ChangeKeyViewPassword_PropertyChanged);
            // DelegateCommand calls CanChangeKeyViewPassword again only when
            // RaiseCanExecuteChanged is raised, which the field handler does.
            this.ChangeKeyViewPasswordCommand = new DelegateCommand(this.ChangeKeyViewPassword, this.CanChangeKeyViewPassword);
            this.CancelChangeKeyViewPasswordCommand = new DelegateCommand(this.CancelChangeKeyViewPassword);
        }

        public ChangeKeyViewPasswordContext ChangeKeyViewPasswordContext { get; private set; }

        public DelegateCommand ChangeKeyViewPasswordCommand { get; private set; }

        public DelegateCommand CancelChangeKeyViewPasswordCommand { get; private set; }

        private void ChangeKeyViewPassword()
        {
            this.ChangeKeyViewPasswordContext.Success = true;
            this.CloseCommand.Execute();
        }

        private bool CanChangeKeyViewPassword()
        {
            // If the handler's check throws, the exception goes to ExceptionHandler and OK is
            // disabled, so nothing escapes the command's CanExecute query.
            try
            {
                // Remove is offered by this dialog itself, so it is allowed here.
                return this.CommandHandler.ChangeKeyViewPasswordCommand.CanExecute(this.ChangeKeyViewPasswordContext, true);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception);
                return false;
            }
        }

        private void CancelChangeKeyViewPassword()
        {
            this.ChangeKeyViewPasswordContext.Success = false;
            this.CloseCommand.Execute();
        }

        private void ChangeKeyViewPassword_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to a field's ExceptionMessage is not an edit by the user, so it neither
            // clears the error text nor re-checks OK.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            // Any other field change, such as typing, clears the error shown in the context and
            // asks the view to call CanChangeKeyViewPassword again.
            this.ChangeKeyViewPasswordContext.ExceptionMessage = string.Empty;
            this.ChangeKeyViewPasswordCommand.RaiseCanExecuteChanged();
        }
    }
}
