using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// A view-model for Check Key View Password View.
    /// </summary>
    public class CheckKeyViewPasswordViewModel : PopoupViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckKeyViewPasswordViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">A service that manages events.</param>
        /// <param name="commandHandler">A service that executes commands.</param>
        /// <param name="context">Add Key View Password Context</param>       
        public CheckKeyViewPasswordViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, CheckKeyViewPasswordContext context)
            : base(eventAggregator, commandHandler)
        {
            this.CheckKeyViewPasswordContext = context;
            this.CheckKeyViewPasswordContext.PropertyChanged += new PropertyChangedEventHandler(this.CheckKeyViewPasswordContext_PropertyChanged);
            this.CheckKeyViewPasswordCommand = new DelegateCommand(this.CheckKeyViewPassword, this.CanCheckKeyViewPassword);
            this.CancelCheckKeyViewPasswordCommand = new DelegateCommand(this.CancelCheckKeyViewPassword);
        }

        /// <summary>
        /// Gets the Check Key View Password Context wrapper for an Add Key View Password
        /// </summary>
        public CheckKeyViewPasswordContext CheckKeyViewPasswordContext { get; private set; }

        /// <summary>
        /// Gets or sets the Check Key View Password Command 
        /// </summary>
        public DelegateCommand CheckKeyViewPasswordCommand {get; private set;}

        /// <summary>
        /// Gets or sets the Cancel Check Key View Password Command 
        /// </summary>
        public DelegateCommand CancelCheckKeyViewPasswordCommand { get; private set; }

        /// <summary>
        /// Checks the entered Key View Password.
        /// </summary>
        private void CheckKeyViewPassword()
        {
            try
            {
                // A result that is not a bool becomes null; only an explicit false counts as a
                // wrong password.
                bool? keyViewPasswordValid = this.CommandHandler.CheckKeyViewPasswordCommand.Execute(this.CheckKeyViewPasswordContext) as bool?;
                this.CheckKeyViewPasswordContext.IsKeyViewPasswordValid = keyViewPasswordValid;
                // Both true and null close the dialog; false keeps it open with the
                // incorrect-password message.
                if (keyViewPasswordValid == false)
                {
                    this.CheckKeyViewPasswordContext.ExceptionMessage = Resources.RMC_IncorrectKeyViewPassword;
                }
                else
                {
                    this.CloseCommand.Execute();
                }
            }
            catch (Exception exception)
            {
                this.CheckKeyViewPasswordContext.ExceptionMessage = ExceptionHandler.Receive(exception);
            }
        }

        /// <summary>
        /// Determines whether the Check Key View Password command can be executed.
        /// </summary>
        /// <returns><c>true</c> if the Check Key View Password command can be executed, otherwise <c>false</c>.</returns>
        private bool CanCheckKeyViewPassword()
        {
            // Unlike the other dialogs, an exception here is not caught and propagates to the
            // caller.
            return this.CommandHandler.CheckKeyViewPasswordCommand.CanExecute(this.CheckKeyViewPasswordContext);
        }

        /// <summary>
        /// Cancels the Key View Password check.
        /// </summary>
        private void CancelCheckKeyViewPassword()
        {
            // Cancel resets the password and validity so callers can tell a cancel from a failed
            // check through IsCancelled.
            this.CheckKeyViewPasswordContext.KeyViewPassword = string.Empty;
            this.CheckKeyViewPasswordContext.IsKeyViewPasswordValid = default(bool?);
            this.CheckKeyViewPasswordContext.IsCancelled = true;
            this.CloseCommand.Execute();
        }

        /// <summary>
        /// Handles the PropertyChanged event of the add Key View Password.
        /// </summary>
        /// <param name="sender">The object on which the event has been raised.</param>
        /// <param name="e">Event data.</param>
        private void CheckKeyViewPasswordContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Setting ExceptionMessage raises this event; ignoring it keeps the incorrect-password
            // message shown.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            // Any other change, such as editing the password, clears the earlier error and
            // re-queries the OK state.
            this.CheckKeyViewPasswordContext.ExceptionMessage = string.Empty;

            this.CheckKeyViewPasswordCommand.RaiseCanExecuteChanged();
        }
    }
}
