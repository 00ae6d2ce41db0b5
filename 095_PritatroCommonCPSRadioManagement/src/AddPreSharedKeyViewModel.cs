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
    /// Popup view model that adds one pre-shared key through the command
    /// handler's AddPreSharedKeyCommand.
    /// </summary>
    public class AddPreSharedKeyViewModel : PopoupViewModelBase
    {
        public AddPreSharedKeyViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddPreSharedKeyContext addKeyContext)
            : base(eventAggregator, commandHandler)
        {
            AddKeyContext = addKeyContext;
            OKCommand = new DelegateCommand(AddKey, CanAddKey);
            CancelCommand = new DelegateCommand(Cancel);
            // A typed alias or value changes the key's error texts, so OK is re-queried.
            AddKeyContext.PreSharedKey.PropertyChanged += Key_PropertyChanged;
        }

        public AddPreSharedKeyContext AddKeyContext { get; private set; }
        public DelegateCommand OKCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        private void AddKey()
        {
            try
            {
                CommandHandler.AddPreSharedKeyCommand.Execute(AddKeyContext);
                CloseCommand.Execute();
                // The command that failed for want of this key runs again now that it exists.
                AddKeyContext.CommandToCall?.Execute();
            }
            catch (Exception ex)
            {
                // The dialog stays open with the error shown.
                AddKeyContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private bool CanAddKey()
        {
            try
            {
                return CommandHandler.AddPreSharedKeyCommand.CanExecute(AddKeyContext);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
                return false;
            }
        }

        private void Cancel()
        {
            AddKeyContext.CancelCommandExecuted = true;
            CloseCommand.Execute();
        }

        private void Key_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            AddKeyContext.ExceptionMessage = string.Empty;
            OKCommand.RaiseCanExecuteChanged();
        }
    }
}
