/*
 * Drives the spell-check results popup by turning each user action into a call on the shared
 * CommandHandler, passing arguments as object arrays. Results, search text and filter option come
 * from the singleton SpellCheckSummariesContext, so this view model and the command handlers read
 * the same state. Two change feeds keep command availability current. Property changes on the
 * context re-query whether cancelling is allowed. Changes to the selected-results list re-query
 * whether reset-all is allowed. Command bodies report exceptions to ExceptionHandler instead of
 * letting them reach the UI.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Globalization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Infragistics;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class SpellCheckResultsViewModel : PopoupViewModelBase
    {
        public SpellCheckResultsViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler)
            : base(eventAggregator, commandHandler)
        {
            // The context is a shared instance, so the PropertyChanged subscription ties
            // CancelCheckingCommand's enabled state to that shared object's changes.
            this.SpellCheckSummarysContext = SpellCheckSummariesContext.GetInstance();
            this.SpellCheckSummarysContext.PropertyChanged += this.SpellCheckSummarysContext_PropertyChanged;
            // The CollectionChanged handler is attached to this initial list. The view clears and
            // refills the list in place, so ResetAllFieldsInConfigCommand is re-queried on each
            // selection change.
            this.SelectedSpellCheckResults = new ObservableCollectionFast<SpellCheckResultItem>();
            this.SelectedSpellCheckResults.CollectionChanged += this.SelectedSpellCheckResult_CollectionChanged;
            // DelegateCommand calls CanCancelChecking when CanExecute is queried, and again after
            // each RaiseCanExecuteChanged.
            this.CancelCheckingCommand = new DelegateCommand(this.CancelChecking, this.CanCancelChecking);
            this.FilterResultsCommand = new DelegateCommand(this.FilterResults);
            this.FocusOnRadioFeatureFieldCommand = new DelegateCommand<object>(this.FocusOnRadioFeautreField);
            this.ResetFieldValueCommand = new DelegateCommand<object>(this.ResetOneFieldValue);
            this.ResetAllFieldsInConfigCommand = new DelegateCommand(this.ResetAllFieldsInConfiguration, this.CanResetAllFieldsInConfiguration);
            this.ShowHelpCommand = new DelegateCommand(this.ShowHelpView);
        }

        public SpellCheckSummariesContext SpellCheckSummarysContext { get; private set; }

        public ObservableCollectionFast<SpellCheckResultItem> SelectedSpellCheckResults { get; set; }
        
        public DelegateCommand CancelCheckingCommand { get; private set; }
        
        public DelegateCommand FilterResultsCommand { get; private set; }

        public DelegateCommand<object> FocusOnRadioFeatureFieldCommand { get; private set; }

        public DelegateCommand<object> ResetFieldValueCommand { get; private set; }

        public DelegateCommand ResetAllFieldsInConfigCommand { get; private set; }

        public DelegateCommand ShowHelpCommand { get; private set; }

        /// <summary>
        /// Packs the filter option and the search text into the first argument, then forwards all
        /// the arguments to the handler's FilterCommand.
        /// </summary>
        protected override void Search(object[] para)
        {
            var searchText = para[0];
            // A null search text means "use the text currently stored in the context".
            // FilterResults relies on this by always passing null.
            if (searchText == null)
            {
                searchText = this.SpellCheckSummarysContext.SearchText;
            }

            string filterOption = this.SpellCheckSummarysContext.FilterOption.ToString();
            // A fixed separator literal joins the two parts. For search text "abc", the result is
            // the filter option's name, then the separator, then "abc".
            var result = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", filterOption, "[$%#@**!@#^%$&]", searchText);

            para[0] = result;
            // Copying through ArrayList hands FilterCommand a new object array with the same
            // elements, not the caller's array.
            ArrayList paraList = new ArrayList(para);
            this.CommandHandler.FilterCommand.Execute(paraList.ToArray());
        }
        
        /// <summary>
        /// Show help for the selected field
        /// </summary>
        private void ShowHelpView()
        {
            string helpID = string.Empty;
            if (SelectedSpellCheckResults != null
                && SelectedSpellCheckResults.Any())
            {
                // Only the first selected result is used. Its ArrayFieldPath is parsed by the
                // local service into the help identifier.
                helpID = LocalServiceProxy.GetInstance().LocalService.ParseFieldPath(this.SelectedSpellCheckResults[0].ArrayFieldPath);
            }
            // The event is published even with nothing selected, and helpID then stays
            // string.Empty.
            this.EventAggregator.GetEvent<ShowHelpWindowRequestedEvent>().Publish(helpID);
        }

        #region Implementation of Command Method

        /// <summary>
        /// Cancel Check Method
        /// </summary>
        private new void CancelChecking()
        {
            try
            {
                // The context is wrapped in an object array, the same shape CanCancelChecking
                // passes to CanExecute.
                this.CommandHandler.CancelSpellCheckCommand.Execute(new object[] { SpellCheckSummarysContext });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Filter Check Result
        /// </summary>
        private void FilterResults()
        {
            try
            {
                var view = SpellCheckSummarysContext.SpellCheckResults;

                // The first slot is the search text, left null so Search falls back to the
                // context's SearchText. The second slot is the results view to filter.
                var searchArgs = new object[2];
                searchArgs[0] = null;
                searchArgs[1] = view;

                this.Search(searchArgs);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Focus on Spell Check result Radio Feature field
        /// </summary>
        private void FocusOnRadioFeautreField(object obj)
        {
            try
            {
                // A null parameter (no data item) is ignored, so no navigation is attempted.
                if (obj != null)
                {
                    this.CommandHandler.NavigateToFieldBySpellCheckCommand.Execute(new[] { obj });
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Reset one field value in Configuration
        /// </summary>
        private void ResetOneFieldValue(object obj)
        {
            try
            {
                // The wait cursor is shown only while the command runs and is disposed before
                // availability is re-queried.
                using (var ws = new WaitCursor())
                {
                    this.CommandHandler.SpellCheckResetOneFieldCommand.Execute(new[] { obj });
                }
                // reset all command
                ResetAllFieldsInConfigCommand.RaiseCanExecuteChanged();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true);
            }
        }

        /// <summary>
        /// Reset all fields value in Configuration
        /// </summary>
        private void ResetAllFieldsInConfiguration()
        {
            try
            {
                using (var ws = new WaitCursor())
                {
                    // Passes the full result collection behind the view and the user's current
                    // selection, in that order.
                    this.CommandHandler.SpellCheckResetAllFieldsCommand.Execute(new object[] { SpellCheckSummarysContext.SpellCheckResults.SourceCollection, SelectedSpellCheckResults });
                }
                // reset all command
                ResetAllFieldsInConfigCommand.RaiseCanExecuteChanged();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true);
            }
        }

        private new bool CanCancelChecking()
        {
            try
            {
                // Uses the same argument shape as CancelChecking. Any exception is reported and
                // counts as "cannot cancel".
                return this.CommandHandler.CancelSpellCheckCommand.CanExecute(new object[] { SpellCheckSummarysContext });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
                return false;
            }
        }

        private bool CanResetAllFieldsInConfiguration()
        {
            try
            {
                // Mirrors the arguments of ResetAllFieldsInConfiguration, so the button's state
                // matches what running the command would receive. An exception disables the
                // command.
                return this.CommandHandler.SpellCheckResetAllFieldsCommand.CanExecute(new object[]{SpellCheckSummarysContext.SpellCheckResults.SourceCollection, this.SelectedSpellCheckResults});
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
                return false;
            }
        }
        #endregion Implementation of Command Method

        #region Event Handler
        /// <summary>
        /// Spell Check Summaries changed
        /// </summary>
        private void SpellCheckSummarysContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts to any property name, because cancel availability may depend on several
            // context properties.
            this.CancelCheckingCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Selected spell check result changed
        /// </summary>
        private void SelectedSpellCheckResult_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.ResetAllFieldsInConfigCommand.RaiseCanExecuteChanged();
        }
        #endregion Event Handler
    }
}
