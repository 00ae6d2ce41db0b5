/*
 * Drives a popup that copies and assigns a set. The copy command passes the injected context to
 * the shared command handler, both for its enabled check and for its action. Any change to a
 * context property other than the error text clears that text and asks again whether copying is
 * allowed.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public class CopySetViewModel : PopoupViewModelBase
    {
        public CopySetViewModel(IEventAggregator eventAggregator,ICommandHandler commandHandler, CopyAndAssignSetContext copySetContext)
            : base(eventAggregator, commandHandler)
        {
            this.CopySetContext = copySetContext;
            // Subscribing here lets every edit in the popup refresh the enabled state of the copy
            // button.
            this.CopySetContext.PropertyChanged += this.CopySetContext_PropertyChanged;
            this.CopyCommand = new DelegateCommand(this.Copy, this.CanCopy);
        }

        public CopyAndAssignSetContext CopySetContext { get; private set; }

        public DelegateCommand CopyCommand { get; private set; }

        private void Copy()
        {
            // If Execute throws, CloseCommand is skipped, so the popup stays open and the context
            // shows the error message.
            try
            {
                this.CommandHandler.CopyAndAssignSetCommand.Execute(this.CopySetContext);
                this.CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                this.CopySetContext.ExceptionMessage = ExceptionHandler.Receive(ex, false);
            }
        }

        private bool CanCopy()
        {
            return this.CommandHandler.CopyAndAssignSetCommand.CanExecute(this.CopySetContext);
        }

        private void CopySetContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Skipping this property keeps the message set in Copy from being wiped at once. It
            // also stops the assignment below from re-entering this handler through its own change
            // notification.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            this.CopySetContext.ExceptionMessage = string.Empty;
            this.CopyCommand.RaiseCanExecuteChanged();
        }
    }
}
