/*
 * Backs the copy-set popup. Its command sends the copy-and-assign context to the handler and
 * closes the popup on success. Otherwise the handled error text is shown through the context.
 * Context property changes other than that text clear it and re-query whether copying is allowed.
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
    public class CopySetViewModel : PopoupViewModelBase
    {
        public CopySetViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, CopyAndAssignSetContext copySetContext)
            : base(eventAggregator, commandHandler)
        {
            this.CopySetContext = copySetContext;
            this.CopySetContext.PropertyChanged += CopySetContext_PropertyChanged;
            CopyCommand = new DelegateCommand(Copy, CanCopy);
        }

        public CopyAndAssignSetContext CopySetContext { get; private set; }

        public DelegateCommand CopyCommand { get; private set; }

        #region Command method

        private void Copy()
        {
            try
            {
                CommandHandler.CopyAndAssignSetCommand.Execute(new object[] { CopySetContext });
                // Skipped when the handler throws, so the popup stays open and the copy can be
                // retried.
                CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                CopySetContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private bool CanCopy()
        {
            // Exceptions from the handler or from the bool cast are not caught here; they reach
            // whoever queries the command.
            return (bool)CommandHandler.CopyAndAssignSetCommand.CanExecute(new object[] { CopySetContext });
        }

        #endregion

        private void CopySetContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This guard keeps the clearing on the next line from re-entering this handler.
            if (e.PropertyName == "ExceptionMessage")
                return;
            CopySetContext.ExceptionMessage = string.Empty;
            CopyCommand.RaiseCanExecuteChanged();
        }
    }
}
