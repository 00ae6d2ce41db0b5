/*
 * Drives a popup for adding sets by wrapping a shared context object and passing it to the command
 * handler's add-one-set operation. Any context property change other than the error text clears
 * that text and makes the add command re-query CanAddSets, which asks the handler's CanExecute. A
 * successful add closes the popup. Any exception leaves the popup open and shows the handled
 * message through the context's ExceptionMessage.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;
    using System.Collections.Generic;

    public class AddSetsViewModel : PopoupViewModelBase
    {
        /// <summary>
        /// AddSetsViewModel Constructor
        /// </summary>
        public AddSetsViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddSetsContext addSetsContext) 
            : base(eventAggregator, commandHandler)
        {
            AddSetsContext = addSetsContext;
            // Subscribing here makes each edit to the context re-evaluate whether the add button
            // is enabled.
            AddSetsContext.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(AddSetsContext_PropertyChanged);
            AddSetsCommand = new DelegateCommand(AddSets, CanAddSets);
            UpdateSelectedSetsCommand = new DelegateCommand<List<UIModelBase>>(UpdateSelectedSets);
        }

        public AddSetsContext AddSetsContext
        {
            get;
            private set;
        }

        public DelegateCommand AddSetsCommand
        {
            get;
            private set;
        }

        public DelegateCommand<List<UIModelBase>> UpdateSelectedSetsCommand
        {
            get;
            private set;
        }
        /// <summary>
        /// Add Sets to required Member
        /// </summary>
        private void AddSets()
        {
            try
            {
                using (new WaitCursor())
                {
                    // CloseCommand runs only if Execute returns normally. On failure the popup
                    // stays open and the catch below stores the message on the context.
                    CommandHandler.AddOneSet.Execute(new object[] { AddSetsContext });
                    CloseCommand.Execute();
                }
            }
            catch (Exception exception)
            {
                AddSetsContext.ExceptionMessage = ExceptionHandler.Receive(exception);
            }
        }

        private void UpdateSelectedSets(List<UIModelBase> sets)
        {
            // The selection is rebuilt rather than merged, so it mirrors exactly the list just
            // passed in. Each incoming item is cast to Set.
            var selectedSets = (AddSetsContext as AddSetsRefTypeContext).SelectedSets;
            selectedSets.Clear();
            foreach(Set set in sets)
            {
                selectedSets.Add(set);
            }
        }

        /// <summary>
        /// Determines whether Sets can be added to required member
        /// </summary>
        /// <returns>whether to enable add sets button</returns>
        private bool CanAddSets()
        {
            try
            {
                bool canAddSets = CommandHandler.AddOneSet.CanExecute(new object[] { AddSetsContext });
                return canAddSets;

            }
            catch (Exception exception)
            {
                // An error during the check is handed to the exception handler and reported as not
                // allowed, so the button is disabled instead of the error escaping.
                ExceptionHandler.Receive(exception);
                return false;
            }
        }

        void AddSetsContext_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Skipping this name keeps the write below from re-entering this handler if setting
            // ExceptionMessage raises PropertyChanged.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }
            AddSetsContext.ExceptionMessage = string.Empty;
            AddSetsCommand.RaiseCanExecuteChanged();
        }
    }
}
