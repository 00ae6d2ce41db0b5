/*
 * Popup view model for an error message dialog whose command closes the popup. If closing throws,
 * the exception is passed to ExceptionHandler.Receive and the result is stored as the context's
 * ExceptionMessage. Any other property change on the context clears that message and re-evaluates
 * whether the command can run.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class ErrorMessageViewModel : PopoupViewModelBase
    {
        public ErrorMessageContext ErrorMessageContext { get; private set; }
        public DelegateCommand ErrorMessageCommand { get; }

        public ErrorMessageViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, 
            ErrorMessageContext errorMsgContext)
            : base(eventAggregator, commandHandler)
        {
            ErrorMessageContext = errorMsgContext;
            ErrorMessageContext.PropertyChanged += ErrorMessageContext_PropertyChanged;

            ErrorMessageCommand = new DelegateCommand(OnDisplayErrorMessage, CanDisplayErrorMessage);
        }

        private void OnDisplayErrorMessage()
        {
            try
            {
                CloseCommand.Execute();
            }
            catch (Exception e)
            {
                this.ErrorMessageContext.ExceptionMessage = ExceptionHandler.Receive(e);
            }
        }

        /// <summary>
        /// Always true, so the command is never disabled.
        /// </summary>
        public bool CanDisplayErrorMessage()
        {
            return true;
        }

        protected override void OnWindowClosed()
        {
            base.OnWindowClosed();
        }

        void ErrorMessageContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Skipping changes to ExceptionMessage itself stops the clearing below from
            // re-entering this handler when the context reports that change.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }
            else
            {
                this.ErrorMessageContext.ExceptionMessage = string.Empty;
                this.ErrorMessageCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
