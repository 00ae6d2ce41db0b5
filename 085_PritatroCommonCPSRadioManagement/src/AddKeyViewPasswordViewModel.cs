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
    /// A view-model for Add Key View Password View.
    /// </summary>
    public class AddKeyViewPasswordViewModel : PopoupViewModelBase
    {
        /// <summary>
        /// Starts false, so until the first CanExecute query the mismatch message would be
        /// reported.
        /// </summary>
        private bool _passwordsMatch;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddKeyViewPasswordViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">A service that manages events.</param>
        /// <param name="commandHandler">A service that executes commands.</param>
        /// <param name="addKeyViewPasswordContext">Add Key View Password Context</param>       
        public AddKeyViewPasswordViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddKeyViewPasswordContext addKeyViewPasswordContext)
            : base(eventAggregator, commandHandler)
        {
            this.AddKeyViewPasswordContext = addKeyViewPasswordContext;
            // Both password fields are watched because a change to either can make them match or
            // stop matching.
            this.AddKeyViewPasswordContext.KeyViewPassword.PropertyChanged += new PropertyChangedEventHandler(this.AddKeyViewPassword_PropertyChanged);
            this.AddKeyViewPasswordContext.ConfirmKeyViewPassword.PropertyChanged += new PropertyChangedEventHandler(this.AddKeyViewPassword_PropertyChanged);
            this.AddKeyViewPasswordCommand = new DelegateCommand(this.AddKeyViewPassword, this.CanAddKeyViewPassword);
            this.CancelAddKeyViewPasswordCommand = new DelegateCommand(this.CancelAddKeyViewPassword);
        }

        /// <summary>
        /// Gets or Sets the Add Key View Password Context wrapper for an Add Key View Password
        /// </summary>
        public AddKeyViewPasswordContext AddKeyViewPasswordContext { get; set; }

        /// <summary>
        /// If true then PasswordMismatchLabel and ExceptionMessage will be hidden
        /// </summary>
        public bool PasswordsMatch
        {
            get
            {
                return this._passwordsMatch;
            }

            set
            {
                if (this._passwordsMatch != value)
                {
                    this._passwordsMatch = value;
                    this.OnPropertyChanged("PasswordsMatch");
                    // The OK state depends on this flag, so the command is re-queried whenever it
                    // flips.
                    this.AddKeyViewPasswordCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Get Password Mismatch Error Message
        /// </summary>
        public string PasswordMismatchErrorMessage
        {
            get
            {
                return (!this.PasswordsMatch) ? Resources.PasswordMismatch : string.Empty;
            }
        }

        /// <summary>
        /// Validates if passwords match.  Sets the error message it appropriate.
        /// </summary>
        private void ValidatePasswordsMatch()
        {
            // Two empty values compare equal, so matching alone does not imply a password was
            // entered; the command's CanExecute must enforce that.
            this.PasswordsMatch = this.AddKeyViewPasswordContext.KeyViewPassword.PasswordValue ==
                this.AddKeyViewPasswordContext.ConfirmKeyViewPassword.PasswordValue;
            // Writes an empty string when the passwords match, which also clears any earlier
            // error.
            this.AddKeyViewPasswordContext.ExceptionMessage = this.PasswordMismatchErrorMessage;
        }

        /// <summary>
        /// Gets or sets the Add Key View Password Command 
        /// </summary>
        public DelegateCommand AddKeyViewPasswordCommand { get; private set; }

        /// <summary>
        /// Gets or sets the Cancel Add Key View Password Command 
        /// </summary>
        public DelegateCommand CancelAddKeyViewPasswordCommand { get; private set; }

        /// <summary>
        /// Adds the Key View Password.
        /// </summary>
        private void AddKeyViewPassword()
        {
            try
            {
                // The field is overwritten with the string the command returns; a non-string
                // result becomes null through the as cast.
                this.AddKeyViewPasswordContext.KeyViewPassword.PasswordValue =
                    this.CommandHandler.AddKeyViewPasswordCommand.Execute(this.AddKeyViewPasswordContext.KeyViewPassword, this.AddKeyViewPasswordContext.ConfirmKeyViewPassword) as string;
                this.CloseCommand.Execute();
            }
            catch (Exception exception)
            {
                this.AddKeyViewPasswordContext.ExceptionMessage = ExceptionHandler.Receive(exception);
            }
        }

        /// <summary>
        /// Cancels adding the Key View Password.
        /// </summary>
        private void CancelAddKeyViewPassword()
        {
            // Clears the typed password so a cancelled entry is not left in the context.
            this.AddKeyViewPasswordContext.KeyViewPassword.PasswordValue = string.Empty;
            this.CloseCommand.Execute();
        }

        /// <summary>
        /// Determines whether the Add Key View Password command can be executed.
        /// </summary>
        /// <returns><c>true</c> if the Add Key View Password command can be executed, otherwise <c>false</c>.</returns>
        private bool CanAddKeyViewPassword()
        {
            try
            {
                // Validation runs inside CanExecute, so every re-query also updates PasswordsMatch
                // and the shown message.
                this.ValidatePasswordsMatch();
                // PasswordsMatch is checked first, so the command's CanExecute is skipped while
                // the entries differ.
                return this.PasswordsMatch && this.CommandHandler.AddKeyViewPasswordCommand.CanExecute(this.AddKeyViewPasswordContext.KeyViewPassword, this.AddKeyViewPasswordContext.ConfirmKeyViewPassword);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception);
                return false;
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the add Key View Password.
        /// </summary>
        /// <param name="sender">The object on which the event has been raised.</param>
        /// <param name="e">Event data.</param>
        private void AddKeyViewPassword_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Skipping ExceptionMessage stops the message written by validation from re-entering
            // this handler.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            // Cleared here, then the re-query below sets the mismatch message again if the entries
            // still differ.
            this.AddKeyViewPasswordContext.ExceptionMessage = string.Empty;

            this.AddKeyViewPasswordCommand.RaiseCanExecuteChanged();
        }
    }
}
