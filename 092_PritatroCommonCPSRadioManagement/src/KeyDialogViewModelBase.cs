using System;
using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    /// <summary>
    /// What the add and edit key dialogs share: OK runs the dialog's key command of the command
    /// handler on the context and closes the dialog, or keeps it open with the error shown; OK is
    /// re-queried whenever the key being typed changes; Cancel marks the context and closes.
    /// </summary>
    public abstract class KeyDialogViewModelBase : PopoupViewModelBase
    {
        private readonly ContextBase _context;
        private readonly Func<ICommandHandler, ICommandImplementation> _keyCommand;

        protected KeyDialogViewModelBase(IEventAggregator eventAggregator, ICommandHandler commandHandler, ContextBase context,
            INotifyPropertyChanged key, Func<ICommandHandler, ICommandImplementation> keyCommand)
            : base(eventAggregator, commandHandler)
        {
            _context = context;
            _keyCommand = keyCommand;
            OKCommand = new DelegateCommand(RunKeyCommand, CanRunKeyCommand);
            CancelCommand = new DelegateCommand(Cancel);
            key.PropertyChanged += Key_PropertyChanged;
        }

        public DelegateCommand OKCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// Runs after the key command succeeded and the dialog closed.
        /// </summary>
        protected virtual void OnKeyCommandDone()
        {
        }

        private void RunKeyCommand()
        {
            try
            {
                _keyCommand(CommandHandler).Execute(_context);
                CloseCommand.Execute();
                OnKeyCommandDone();
            }
            catch (Exception ex)
            {
                // The dialog stays open with the error shown.
                _context.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private bool CanRunKeyCommand()
        {
            try
            {
                return _keyCommand(CommandHandler).CanExecute(_context);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
                return false;
            }
        }

        private void Cancel()
        {
            _context.CancelCommandExecuted = true;
            CloseCommand.Execute();
        }

        private void Key_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _context.ExceptionMessage = string.Empty;
            OKCommand.RaiseCanExecuteChanged();
        }
    }
}
