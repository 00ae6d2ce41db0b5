/*
 * Backs a confirmation popup whose command parameter is the text "true" or "false". Confirmation
 * parses that text into the context's Confirmed flag. When the answer is confirmed and
 * don't-show-again is ticked, ChangeShowDialog saves a setting that hides this operation's dialog,
 * using the visibility snapshot taken at construction. The popup closes unless that save fails; on
 * failure it stays open and the error text is kept in the context.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class CustomizedConfirmationViewModel : PopoupViewModelBase
    {
        #region Fields

        /// <summary>
        /// Snapshot of the dialog-visibility settings taken at construction and handed to
        /// ChangeShowDialogCommand for both its CanExecute and Execute calls.
        /// </summary>
        readonly IEnumerable<DialogVisibility> _initDialogVisiblity;
        #endregion

        public CustomizedConfirmationViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, CustomizedConfirmationContext confirmationContext)
            : base(eventAggregator, commandHandler)
        {
            this.ConfirmationCommand = new DelegateCommand<object>(Confirmation);
            this.ConfirmationContext = confirmationContext;
            this.Title = confirmationContext.Title;
            _initDialogVisiblity = DialogVisibility.GetDialogVisibilitiesSetting();
        }

        #region Commands

        public DelegateCommand<object> ConfirmationCommand { get; }

        #endregion

        #region Properties

        public CustomizedConfirmationContext ConfirmationContext { get; }

        #endregion

        #region Command Methods

        /// <summary>
        /// A null parameter or text that does not parse leaves confirmed false, so a refusal is
        /// recorded and the popup closes without touching settings; "True" parses to true, "yes" to
        /// false.
        /// </summary>
        void Confirmation(object confirmedObject)
        {
            var confirmed = false;
            bool.TryParse((string)confirmedObject, out confirmed);
            this.ConfirmationContext.Confirmed = confirmed;

            var changeSuccess = true;
            if (confirmed)
            {
                changeSuccess = ChangeShowDialog();
            }

            if (changeSuccess)
            {
                this.CloseCommand.Execute();
            }
        }

        /// <summary>
        /// Returns true whenever nothing needed saving: with DontShowAgain off, or CanExecute
        /// refusing, operationSucceed keeps its initial true. An exception marks failure and stores
        /// its processed message; every success clears the message instead.
        /// </summary>
        private bool ChangeShowDialog()
        {
            var operationSucceed = true;
            if (this.ConfirmationContext.DontShowAgain)
            {
                try
                {
                    var dialogVisibilities = new List<DialogVisibility>
                    {
                        new DialogVisibility
                        {
                            Operation = this.ConfirmationContext.Operation,
                            Show = false
                        }
                    };
                    if (this.CommandHandler.ChangeShowDialogCommand.CanExecute(dialogVisibilities, _initDialogVisiblity))
                    {
                        operationSucceed = (bool)this.CommandHandler.ChangeShowDialogCommand.Execute(dialogVisibilities, _initDialogVisiblity);
                    }
                }
                catch (Exception ex)
                {
                    operationSucceed = false;
                    this.ConfirmationContext.ExceptionMessage = ExceptionHandler.Receive(ex);
                }
            }

            if (operationSucceed)
            {
                this.ConfirmationContext.ExceptionMessage = string.Empty;
            }

            return operationSucceed;
        }

        #endregion
    }
}
