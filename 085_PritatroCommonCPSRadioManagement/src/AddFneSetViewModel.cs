using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.ComponentModel;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;
    /// <summary>
    /// A view-model for Add FNE or Tracking System.
    /// </summary>
    public class AddFneSetViewModel : PopoupViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddFneSetViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">A service that manages events.</param>
        /// <param name="commandHandler">A service that executes commands.</param>
        /// <param name="addSetContext">Add FNE Set Context</param>       
        public AddFneSetViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddFneContext addSetContext)
            : base(eventAggregator, commandHandler)
        {
            this.AddSetContext = addSetContext;

            // Each field change must re-evaluate AddSetCommand, so every field in the context is
            // subscribed here; fields added to the context later are not observed.
            foreach (FieldBase field in addSetContext.Fields)
            {
                field.PropertyChanged += new PropertyChangedEventHandler(this.field_PropertyChanged);
            }

            this.AddSetCommand = new DelegateCommand(this.AddSet, this.CanAddSet);
        }

        /// <summary>
        /// Gets the AddSetContext wrapper for an Add Set
        /// </summary>
        public AddFneContext AddSetContext { get; private set; }

        /// <summary>
        /// Gets or sets the Add Set Command 
        /// </summary>
        public DelegateCommand AddSetCommand { get; private set; }

        /// <summary>
        /// Adds the set and makes it the active set.
        /// </summary>
        private void AddSet()
        {
            try
            {
                using (new WaitCursor())
                {
                    this.CommandHandler.AddOneSet.Execute(this.AddSetContext);
                    // The category is restored from OriginalSetCategory before refreshing, so the
                    // refresh and active-set selection run on that category.
                    this.AddSetContext.SetCategory = this.AddSetContext.OriginalSetCategory;
                    this.AddSetContext.SetCategory.Refresh(false);
                    // The newly added set is taken to be the last entry after the refresh; Last()
                    // throws on an empty Sets list, which the catch below turns into an in-dialog
                    // message.
                    this.AddSetContext.SetCategory.ActiveSet = this.AddSetContext.SetCategory.Sets.Last() as Set;
                    // The dialog closes only when every step above succeeds; on failure it stays
                    // open showing the error.
                    this.CloseCommand.Execute();
                }
            }
            catch (Exception exception)
            {
                this.AddSetContext.ExceptionMessage = ExceptionHandler.Receive(exception);
            }
        }

        /// <summary>
        /// Determines whether the Add Set command can be executed.
        /// </summary>
        /// <returns><c>true</c> if the Add Set command can be executed, otherwise <c>false</c>.</returns>
        private bool CanAddSet()
        {
            try
            {
                // A throwing CanExecute disables OK instead of breaking the binding; the error is
                // passed to ExceptionHandler but not shown in the dialog.
                return this.CommandHandler.AddOneSet.CanExecute(this.AddSetContext);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception);
                return false;
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the add field.
        /// </summary>
        /// <param name="sender">The object on which the event has been raised.</param>
        /// <param name="e">Event data.</param>
        private void field_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Writing ExceptionMessage below raises this event again, so it is ignored here to
            // avoid clearing the message it just set and to stop recursion.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            // Any edit clears the previous error so a stale message does not outlive the input
            // that caused it.
            this.AddSetContext.ExceptionMessage = string.Empty;

            this.AddSetCommand.RaiseCanExecuteChanged();
        }
    }
}
