/*
 * Runs the popup that picks a set for a reference field. Confirming passes SelectSetContext to the
 * command handler's RefFieldSelectSetCommand and closes the popup if that succeeds. Only a change
 * of SelectedSet clears the old error and re-checks the command. On close, RefField is reset to
 * null, which also empties the view's grid layouts through its binding.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Pritatro.Common.CustomException;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public class SelectSetViewModel : PopoupViewModelBase
    {
        public SelectSetContext SelectSetContext { get; private set; }

        public SelectSetViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, SelectSetContext selectSetContext)
            : base(eventAggregator, commandHandler)
        {
            this.SelectSetContext = selectSetContext;
            this.SelectSetContext.PropertyChanged += SelectSetContext_PropertyChanged;
            this.SelectSetCommand = new DelegateCommand(this.SelectSet, this.CanSelectSet);
        }

        /// <summary>
        /// Gets or sets the select set command.
        /// </summary>
        public DelegateCommand SelectSetCommand { get; private set; }

        private void SelectSet()
        {
            try
            {
                // The command runs before the close, so a failure keeps the popup open.
                this.CommandHandler.RefFieldSelectSetCommand.Execute(new object[] { this.SelectSetContext });
                this.CloseCommand.Execute();
            }
            catch (CommonException e)
            {
                this.SelectSetContext.ExceptionMessage = ExceptionHandler.Receive(e);
            }
        }

        private bool CanSelectSet()
        {
            try
            {
                return this.CommandHandler.RefFieldSelectSetCommand.CanExecute(new object[] { this.SelectSetContext });
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
                return false;
            }
        }

        private void SelectSetContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes, including ExceptionMessage itself, leave the error and
            // command state alone.
            if (e.PropertyName == "SelectedSet")
            {
                this.SelectSetContext.ExceptionMessage = string.Empty;
                this.SelectSetCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// clear all data into original state
        /// </summary>
        protected override void OnWindowClosed()
        {
            base.OnWindowClosed();
            // Reset after the base close logic runs, so the next opening starts with no reference
            // field.
            SelectSetContext.RefField = null;
        }
    }
}
