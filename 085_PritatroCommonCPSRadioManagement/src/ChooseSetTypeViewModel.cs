/*
 * Runs the popup that adds a set of a chosen type. Confirming passes the shared
 * AddSetWithWeakTypeContext to the command handler's AddOneSetWithType command and then closes the
 * popup. If that fails, the error text is stored in the context's ExceptionMessage and the popup
 * stays open. Any other change to the context clears the old error and asks the view to re-check
 * whether the command may run.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public class ChooseSetTypeViewModel : PopoupViewModelBase
    {
        public ChooseSetTypeViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddSetWithWeakTypeContext ChooseSetTypeContext)
            : base(eventAggregator, commandHandler)
        {
            this.ChooseSetTypeContext = ChooseSetTypeContext;
            this.ChooseSetTypeContext.PropertyChanged += ChooseSetTypeContext_PropertyChanged;

            this.ChooseSetTypeCommand = new DelegateCommand(ChooseSetType, CanChooseSetType);
        }

        public AddSetWithWeakTypeContext ChooseSetTypeContext
        {
            get;
        }

        public DelegateCommand ChooseSetTypeCommand
        {
            get;
        }

        private void ChooseSetType()
        {
            try
            {
                // The command runs before CloseCommand, so if it throws, the close is skipped and
                // the popup stays open to show the message.
                this.CommandHandler.AddOneSetWithType.Execute(new object[] { this.ChooseSetTypeContext });
                this.CloseCommand.Execute();
            }
            catch (Exception e)
            {
                this.ChooseSetTypeContext.ExceptionMessage = ExceptionHandler.Receive(e);
            }
        }

        private bool CanChooseSetType()
        {
            try
            {
                return this.CommandHandler.AddOneSetWithType.CanExecute(new object[] { this.ChooseSetTypeContext });
            }
            catch (Exception e)
            {
                // If the check itself throws, the error is reported and the command counts as
                // unavailable.
                ExceptionHandler.Receive(e);
                return false;
            }
        }

        private void ChooseSetTypeContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to ExceptionMessage are ignored here, so the message written by
            // ChooseSetType is not cleared again at once by this handler.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }
            this.ChooseSetTypeContext.ExceptionMessage = string.Empty;
            this.ChooseSetTypeCommand.RaiseCanExecuteChanged();
        }
    }
}
