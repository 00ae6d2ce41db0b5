using System.Windows.Input;

namespace Bootstrapper.Shared.RelayCommand
{
    /// <summary>
    /// Represents an ICommand object. Implementation of MVVM pattern that enables relaying functionality.
    /// Acts as a wrapper for an action.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object>? _canExecute;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="execute">The execute action.</param>
        public RelayCommand(Action<object> execute)
            : this(execute, null) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="execute">The execute action.</param>
        /// <param name="canExecute">The predicate for command execution.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when the execute action is null.</exception>
        public RelayCommand(Action<object> execute, Predicate<object>? canExecute)
        {
            // Rejecting a null action here means Execute can invoke _execute without a null check.
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            // A null predicate is allowed and makes the command always executable.
            _canExecute = canExecute;
        }

        /// <summary>
        /// Determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command.</param>
        /// <returns>true if this command can be executed;otherwise, false.</returns>
        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object? parameter)
        {
            // The parameter is passed with the null-forgiving operator, so the predicate may still
            // receive null from a binding with no CommandParameter.
            return _canExecute == null || _canExecute(parameter!);
        }

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute.
        /// </summary>
        public event EventHandler? CanExecuteChanged
        {
            // Hooking into CommandManager.RequerySuggested means WPF re-queries CanExecute on its
            // own input and focus events; there is no manual raise method.
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.</param>
        public void Execute(object? parameter)
        {
            // Any exception thrown by the action propagates to the caller, usually the WPF command
            // source.
            _execute(parameter!);
        }
    }
}
