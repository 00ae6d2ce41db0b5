/*
 * Backs a popup for adding a set with a chosen type. The command hands the context to the
 * handler's add-with-type command and closes the popup when that succeeds. If the command throws,
 * the handled error text is stored on the context. Any other context property change clears that
 * text and refreshes the command's enabled state.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    public class ChooseSetTypeViewModel : PopoupViewModelBase
    {
        public ChooseSetTypeViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddSetWithWeakTypeContext ChooseSetTypeContext)
            :base(eventAggregator, commandHandler)
        {
            this.ChooseSetTypeContext = ChooseSetTypeContext;
            this.ChooseSetTypeContext.PropertyChanged += ChooseSetTypeContext_PropertyChanged;
            ChooseSetTypeCommand = new DelegateCommand(ChooseSetType, CanChooseSetType);
        }

        public AddSetWithWeakTypeContext ChooseSetTypeContext { get; private set; }

        public DelegateCommand ChooseSetTypeCommand { get; private set; }

        private void ChooseSetType()
        {
            try
            {
                CommandHandler.AddOneSetWithType.Execute(new object[] { ChooseSetTypeContext });
                // Close runs only after Execute returns without throwing; on failure the popup
                // stays open with the message.
                CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                ChooseSetTypeContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private bool CanChooseSetType()
        {
            try
            {
                // Errors while querying, including a non-bool result failing the cast, leave the
                // command disabled.
                return (bool)CommandHandler.AddOneSetWithType.CanExecute(new object[] { ChooseSetTypeContext });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
            return false;
        }

        private void ChooseSetTypeContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignoring the message's own change stops the clear below from looping back here.
            if (e.PropertyName == "ExceptionMessage")
                return;
            ChooseSetTypeContext.ExceptionMessage = string.Empty;
            ChooseSetTypeCommand.RaiseCanExecuteChanged();
        }
    }
}
