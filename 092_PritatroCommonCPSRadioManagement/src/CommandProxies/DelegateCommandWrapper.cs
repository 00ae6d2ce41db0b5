using System;
using Microsoft.Practices.Prism.Commands;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure.CommandProxies
{
    /// <summary>
    /// Holds the place of a command that a module registers later. Views bind to the Adapter (or
    /// to the wrapper, which converts to it); the Adapter runs the registered Command and is
    /// disabled while none is registered.
    /// </summary>
    public class DelegateCommandWrapper
    {
        private DelegateCommand _command;

        public DelegateCommandWrapper()
        {
            Adapter = new DelegateCommand(() => _command?.Execute(), () => _command != null && _command.CanExecute());
        }

        public DelegateCommand Adapter { get; }

        public DelegateCommand Command
        {
            get { return _command; }
            set
            {
                if (_command != null)
                {
                    _command.CanExecuteChanged -= OnCommandCanExecuteChanged;
                }

                _command = value;
                if (_command != null)
                {
                    _command.CanExecuteChanged += OnCommandCanExecuteChanged;
                }

                Adapter.RaiseCanExecuteChanged();
            }
        }

        public static implicit operator DelegateCommand(DelegateCommandWrapper wrapper)
        {
            return wrapper?.Adapter;
        }

        private void OnCommandCanExecuteChanged(object sender, EventArgs e)
        {
            Adapter.RaiseCanExecuteChanged();
        }
    }
}
