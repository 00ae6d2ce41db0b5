/*
 * Backs a popup that adds shareable-set permissions. Its command forwards the shared context to
 * the command handler's matching command, and closes the popup when that succeeds. If the command
 * throws, the handled error text is put on the context instead. Edits to the context's inner model
 * clear that text and make the button re-query whether the command can run.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    public class AddShareableSetPermissionsViewModel : PopoupViewModelBase
    {
        public AddShareableSetPermissionsViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddShareableSetPermissionsContext context)
            : base(eventAggregator, commandHandler)
        {
            AddShareableSetPermissionsContext = context;
            AddShareableSetPermissionsCommand = new DelegateCommand(AddShareableSetPermissions, CanAddShareableSetPermissions);
            // Listens to the inner model rather than to the context itself, so only model edits
            // re-evaluate the command.
            this.AddShareableSetPermissionsContext.AddShareableSetPermissionsModel.PropertyChanged += AddShareableSetPermissionsContext_PropertyChanged;
            Context = context;
        }

        public AddShareableSetPermissionsContext AddShareableSetPermissionsContext { get; private set; }

        public DelegateCommand AddShareableSetPermissionsCommand { get; private set; }

        #region Command method
        private void AddShareableSetPermissions()
        {
            try
            {
                CommandHandler.AddShareableSetPermissionsCommand.Execute(new object[] { AddShareableSetPermissionsContext });
                // Reached only when Execute does not throw, so a failed add leaves the popup open
                // and showing the message.
                CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                AddShareableSetPermissionsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private bool CanAddShareableSetPermissions()
        {
            try
            {
                // The handler returns an object. Any exception, including a failed bool cast, is
                // swallowed and disables the command.
                return (bool)CommandHandler.AddShareableSetPermissionsCommand.CanExecute(new object[] { AddShareableSetPermissionsContext });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
            return false;
        }
        #endregion
        private void AddShareableSetPermissionsContext_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Skipping this name keeps the clearing below from re-triggering this handler.
            if (e.PropertyName == "ExceptionMessage")
                return;
            AddShareableSetPermissionsContext.ExceptionMessage = string.Empty;
            AddShareableSetPermissionsCommand.RaiseCanExecuteChanged();
        }
    }
}
