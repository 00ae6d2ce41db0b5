using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.PreSharedKey
{
    /// <summary>
    /// Popup view model that edits one pre-shared key through the command
    /// handler's EditPreSharedKeyCommand.
    /// The view edits EditKeyContext.NewKey; OldKey stays the key that was selected.
    /// </summary>
    public class EditPreSharedKeyViewModel : PopoupViewModelBase
    {
        public EditPreSharedKeyViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, EditPreSharedKeyContext editKeyContext)
            : base(eventAggregator, commandHandler)
        {
            EditKeyContext = editKeyContext;
            OKCommand = new DelegateCommand(EditKey, CanEditKey);
            CancelCommand = new DelegateCommand(Cancel);
            // A typed alias or value changes the new key's error texts, so OK is re-queried.
            EditKeyContext.NewKey.PropertyChanged += Key_PropertyChanged;
        }

        public EditPreSharedKeyContext EditKeyContext { get; private set; }
        public DelegateCommand OKCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        private void EditKey()
        {
            try
            {
                CommandHandler.EditPreSharedKeyCommand.Execute(EditKeyContext);
                CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                // The dialog stays open with the error shown.
                EditKeyContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private bool CanEditKey()
        {
            try
            {
                return CommandHandler.EditPreSharedKeyCommand.CanExecute(EditKeyContext);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
                return false;
            }
        }

        private void Cancel()
        {
            EditKeyContext.CancelCommandExecuted = true;
            CloseCommand.Execute();
        }

        private void Key_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            EditKeyContext.ExceptionMessage = string.Empty;
            OKCommand.RaiseCanExecuteChanged();
        }
    }
}
