// Stand-in for Prism 4's Microsoft.Practices.Prism.Commands.CommandBehaviorBase<T>.
using System;
using System.Windows;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// Ties a command to a control: a subclass hooks an event of the control and calls
    /// ExecuteCommand; the control is enabled while the command can execute.
    /// </summary>
    public class CommandBehaviorBase<T> where T : UIElement
    {
        private readonly WeakReference _targetObject;
        private ICommand _command;
        private object _commandParameter;

        public CommandBehaviorBase(T targetObject)
        {
            _targetObject = new WeakReference(targetObject);
        }

        protected T TargetObject => _targetObject.Target as T;

        public ICommand Command
        {
            get => _command;
            set
            {
                if (_command != null)
                {
                    _command.CanExecuteChanged -= CommandCanExecuteChanged;
                }

                _command = value;
                if (_command != null)
                {
                    _command.CanExecuteChanged += CommandCanExecuteChanged;
                    UpdateEnabledState();
                }
            }
        }

        public object CommandParameter
        {
            get => _commandParameter;
            set
            {
                _commandParameter = value;
                UpdateEnabledState();
            }
        }

        protected virtual void UpdateEnabledState()
        {
            // Once the target has been collected, Prism clears Command and CommandParameter. This
            // stub does nothing in that case and stays subscribed to CanExecuteChanged.
            T target = TargetObject;
            if (target != null && _command != null)
            {
                target.IsEnabled = _command.CanExecute(_commandParameter);
            }
        }

        protected virtual void ExecuteCommand()
        {
            Command?.Execute(CommandParameter);
        }

        private void CommandCanExecuteChanged(object sender, EventArgs e)
        {
            UpdateEnabledState();
        }
    }
}
