/*
 * Lets views bind to the fixed Adapter before the real typed command exists. The Adapter passes
 * its parameter to whatever Command holds, and reports that it cannot run while Command is null.
 * Setting Command moves the CanExecuteChanged subscription to the new command and raises the event
 * on the Adapter, so bound controls query it again.
 */
using System;
using Microsoft.Practices.Prism.Commands;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure.CommandProxies
{
    /// <summary>
    /// The form of <see cref="DelegateCommandWrapper"/> for a command that takes a parameter of type T.
    /// </summary>
    public class DelegateComandWrapper<T>
    {
        private DelegateCommand<T> _command;

        public DelegateComandWrapper()
        {
            Adapter = new DelegateCommand<T>(p => _command?.Execute(p), p => _command != null && _command.CanExecute(p));
        }

        public DelegateCommand<T> Adapter { get; }

        public DelegateCommand<T> Command
        {
            get { return _command; }
            set
            {
                // The old command is unhooked first, so a replaced command no longer refreshes the
                // Adapter.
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

        public static implicit operator DelegateCommand<T>(DelegateComandWrapper<T> wrapper)
        {
            // A null wrapper converts to a null command.
            return wrapper?.Adapter;
        }

        private void OnCommandCanExecuteChanged(object sender, EventArgs e)
        {
            Adapter.RaiseCanExecuteChanged();
        }
    }
}
