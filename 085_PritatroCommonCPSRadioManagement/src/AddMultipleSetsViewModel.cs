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
    /// A view-model for batch add view.
    /// </summary>
    public class AddMultipleSetsViewModel : PopoupViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddMultipleSetsViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">A service that manages events.</param>
        /// <param name="commandHandler">A service that executes commands.</param>
        /// <param name="addMultipleSetsContext">Add Multiple Sets Context</param>       
        public AddMultipleSetsViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddMultipleSetsContext addMultipleSetsContext)
            : base(eventAggregator, commandHandler)
        {
            this.AddMultipleSetsContext = addMultipleSetsContext;
            this.AddMultipleSetsCommand = new DelegateCommand(this.AddMultipleSets, this.CanAddMultipleSets);
            // The handler is attached after the command is created because it calls
            // RaiseCanExecuteChanged on that command.
            this.AddMultipleSetsContext.PropertyChanged += new PropertyChangedEventHandler(this.AddMultipleSetsContext_PropertyChanged);
        }

        /// <summary>
        /// Gets the Add Multiple Sets Command
        /// </summary>
        public DelegateCommand AddMultipleSetsCommand { get; private set; }

        /// <summary>
        /// Gets the Add Multiple Sets Context wrapper for an Add Multiple Sets
        /// </summary>
        public AddMultipleSetsContext AddMultipleSetsContext { get; private set; }

        /// <summary>
        /// Adds multiple sets.
        /// </summary>
        private void AddMultipleSets()
        {
            try
            {
                using (new WaitCursor())
                {
                    // The batch command gets the whole context; the dialog closes only if it
                    // returns without throwing.
                    this.CommandHandler.BatchAddSetsCommand.Execute(this.AddMultipleSetsContext);
                    this.CloseCommand.Execute();
                }
            }
            catch (Exception exception)
            {
                // On failure the dialog stays open and the handled message is shown through the
                // context.
                this.AddMultipleSetsContext.ExceptionMessage = ExceptionHandler.Receive(exception);
            }
        }

        /// <summary>
        /// Determines whether the Add Multiple Sets command can be executed.
        /// </summary>
        private bool CanAddMultipleSets()
        {
            try
            {
                // A throwing CanExecute disables OK rather than propagating into the command
                // binding.
                return this.CommandHandler.BatchAddSetsCommand.CanExecute(this.AddMultipleSetsContext);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception);
                return false;
            }
        }

        /// <summary>
        /// Add Multiple Sets Context Property Changed
        /// </summary>
        /// <param name="sender">The object on which the event has been raised.</param>
        /// <param name="e">Event data.</param>
        private void AddMultipleSetsContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The context raises this for its own ExceptionMessage too; skipping it keeps the
            // error just set from being cleared at once and avoids recursion.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            // Any other context change clears the shown error and re-queries whether OK is
            // enabled.
            this.AddMultipleSetsContext.ExceptionMessage = string.Empty;

            this.AddMultipleSetsCommand.RaiseCanExecuteChanged();
        }
    }
}
