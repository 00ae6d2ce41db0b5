/*
 * Base view model for popup dialogs whose OK builds a command from the shared command handler and
 * runs it on the context. Run and CanRun each call the factory delegate anew. A failed run keeps
 * the dialog open and puts the handled message on the context. Any other change to a context
 * property clears that message and asks CanRun again.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// The set dialogs whose OK runs one handler command on their context and closes; a failure
    /// shows in the context, and a change of the context clears it and asks OK again.
    /// </summary>
    public abstract class SetCommandDialogViewModel : PopoupViewModelBase
    {
        private readonly ContextBase _context;
        private readonly Func<ICommandHandler, ICommandImplementation> _command;

        protected SetCommandDialogViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, ContextBase context, Func<ICommandHandler, ICommandImplementation> command)
            : base(eventAggregator, commandHandler)
        {
            _context = context;
            _command = command;
            this.OkCommand = new DelegateCommand(this.Run, this.CanRun);
            // Without this subscription, OK's enabled state would not follow edits to the context.
            _context.PropertyChanged += new PropertyChangedEventHandler(this.Context_PropertyChanged);
        }

        protected DelegateCommand OkCommand { get; }

        private void Run()
        {
            try
            {
                using (new WaitCursor())
                {
                    _command(this.CommandHandler).Execute(_context);
                    // The dialog closes only after Execute returns, so an exception skips the
                    // close and keeps the dialog open.
                    this.CloseCommand.Execute();
                }
            }
            catch (Exception exception)
            {
                _context.ExceptionMessage = ExceptionHandler.Receive(exception);
            }
        }

        private bool CanRun()
        {
            try
            {
                return _command(this.CommandHandler).CanExecute(_context);
            }
            catch (Exception exception)
            {
                // The message is not shown here; a failing check only disables OK.
                ExceptionHandler.Receive(exception);
                return false;
            }
        }

        private void Context_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Skipping this property keeps the message set by Run; otherwise setting it would wipe
            // it again at once.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            _context.ExceptionMessage = string.Empty;
            this.OkCommand.RaiseCanExecuteChanged();
        }
    }
}
