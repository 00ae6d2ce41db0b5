using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.SymmetricKey
{
    /// <summary>
    /// Popup view model that edits one symmetric key through the command
    /// handler's EditSymmetricKeyCommand.
    /// The view edits EditKeyContext.NewKey; OldKey stays the key that was selected.
    /// </summary>
    public class EditSymmetricKeyViewModel : PopoupViewModelBase
    {
        public EditSymmetricKeyViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, EditSymmetricKeyContext editKeyContext)
            : base(eventAggregator, commandHandler)
        {
            EditKeyContext = editKeyContext;
            OKCommand = new DelegateCommand(EditKey, CanEditKey);
            CancelCommand = new DelegateCommand(Cancel);
            // A typed alias or value changes the new key's error texts, so OK is re-queried.
            EditKeyContext.NewKey.PropertyChanged += Key_PropertyChanged;
        }

        public EditSymmetricKeyContext EditKeyContext { get; private set; }
        public DelegateCommand OKCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        private void EditKey()
        {
            try
            {
                CommandHandler.EditSymmetricKeyCommand.Execute(EditKeyContext);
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
                return CommandHandler.EditSymmetricKeyCommand.CanExecute(EditKeyContext);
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
