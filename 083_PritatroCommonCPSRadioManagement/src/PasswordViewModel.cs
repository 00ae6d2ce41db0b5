/*
 * Drives a password popup around a shared PasswordContext. The confirm command validates it
 * through the command handler and counts failed tries, and edits to the context re-query whether
 * confirming is allowed. After MAX_PASSWORD_ATTEMPTS invalid confirmations the popup is closed
 * through CloseCommand.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class PasswordViewModel : PopoupViewModelBase
    {
        const int MAX_PASSWORD_ATTEMPTS = 5;
        /// <summary>
        /// Set to zero only by the constructor, so it counts failures over the whole life of this
        /// view model.
        /// </summary>
        int passwordAttempts;

        public PasswordViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, PasswordContext passwordContext)
            : base(eventAggregator, commandHandler)
        {
            PasswordContext = passwordContext;
            PasswordConfirmedCommand = new DelegateCommand(PasswordConfirmed, CanPasswordConfirmed);
            passwordAttempts = 0;
            PasswordContext.PropertyChanged += PasswordContext_PropertyChanged;
        }


        public PasswordContext PasswordContext
        {
            get;
            set;
        }

        public DelegateCommand PasswordConfirmedCommand
        {
            get;
            set;
        }


        void PasswordConfirmed()
        {
            try
            {
                // The validate command also receives the close command along with the context.
                CommandHandler.ValidatePasswordCommand.Execute(PasswordContext, CloseCommand);

                if (!PasswordContext.Valid)
                {
                    // With the limit of 5, failures one to four leave the popup open and the fifth
                    // closes it; a valid result leaves the counter untouched.
                    passwordAttempts++;

                    if (passwordAttempts >= MAX_PASSWORD_ATTEMPTS)
                    {
                        CloseCommand.Execute();
                    }
                    PasswordConfirmedCommand.RaiseCanExecuteChanged();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        bool CanPasswordConfirmed()
        {
            try
            {
                // Any exception from the check is reported and treated as "cannot confirm".
                return CommandHandler.ValidatePasswordCommand.CanExecute(PasswordContext);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
            }
            return false;
        }


        /// <summary>
        /// Any change except ExceptionMessage clears the old message and re-evaluates the command.
        /// Skipping ExceptionMessage keeps the handler's own write from being treated as an edit.
        /// </summary>
        void PasswordContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // exception message property is ignored here
            if (e.PropertyName != "ExceptionMessage")
            {
                PasswordContext.ExceptionMessage = string.Empty;
                PasswordConfirmedCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
