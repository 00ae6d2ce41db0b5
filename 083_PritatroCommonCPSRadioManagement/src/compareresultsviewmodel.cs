/*
 * Backs the comparison results popup, reading the summaries context returned by
 * CompareResultSummariesContext.GetInstance. Filtering builds one string from the filter option
 * and the text and sends it to the handler's FilterCommand. Navigating to a result's source or
 * target first records that result as the context's SelectedItem, then delegates to the handler.
 * The handler's CanExecute also decides whether each navigate command is enabled.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.Command;
using System.Globalization;
namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class CompareResultsViewModel : PopoupViewModelBase
    {
        public CompareResultsViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler)
            : base(eventAggregator, commandHandler)
        {
            this.CompareResultSummariesContext = CompareResultSummariesContext.GetInstance();
            this.FilterResultsCommand = new DelegateCommand(FilterResults);
            NavigateToSourceCommand = new DelegateCommand<CompareResultViewInfo>(NavigateToSource, CanNavigateToSource);
            NavigateToTargetCommand = new DelegateCommand<CompareResultViewInfo>(NavigateToTarget, CanNavigateToTarget);
        }

        public CompareResultSummariesContext CompareResultSummariesContext { get; private set; }

        public CompareResultViewInfo SelectedCompareResultItem { get; set; }

        public DelegateCommand<CompareResultViewInfo> NavigateToSourceCommand { get; private set; }
        public DelegateCommand<CompareResultViewInfo> NavigateToTargetCommand { get; private set; }
        public DelegateCommand<List<UIModelBase>> SelectedItemChangedCommand { get; private set; }

        public DelegateCommand FilterResultsCommand { get; private set; }

        protected override void Search(object[] para)
        {
            object filterText = para[0];
            // A null filter text, which FilterResults always passes, falls back to the context's
            // SearchText.
            if (filterText == null)
            {
                filterText = CompareResultSummariesContext.SearchText;
            }
            var option = CompareResultSummariesContext.FilterOption.ToString();
            // A fixed separator literal joins the option name and the text. For example, an option
            // that prints as X with text abc becomes X, then the separator, then abc, all in one
            // string.
            var textToFilter = string.Format(CultureInfo.InvariantCulture,"{0}{1}{2}", option, "[$%#@**!@#^%$&]", filterText);

            // The caller's array is changed in place and then copied. The handler receives a new
            // array with the composed string first and the remaining elements as passed.
            para[0] = textToFilter;
            ArrayList list = new ArrayList(para);

            this.CommandHandler.FilterCommand.Execute(list.ToArray());
        }

        private void FilterResults()
        {
            try
            {
                var filterData = CompareResultSummariesContext.CompareResults;
                // Index 1 carries the comparison results to be filtered. Index 0 stays null, so
                // Search uses SearchText.
                object[] pars = new object[2] { null, filterData };
                this.Search(pars);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception);
            }
        }

        private void NavigateToSource(CompareResultViewInfo dataItem)
        {
            try
            {
                // SelectedItem is set before the handler runs. The view re-queries both navigate
                // commands when the context reports that change.
                this.CompareResultSummariesContext.SelectedItem = dataItem;
                this.CommandHandler.NavigateToSourceCommand.Execute(new object[] { dataItem });
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception, true);
            }
        }

        private bool CanNavigateToSource(CompareResultViewInfo dataItem)
        {
            try
            {
                // An exception during the check is reported and disables the command instead of
                // propagating to the UI.
                return CommandHandler.NavigateToSourceCommand.CanExecute(new object[] { dataItem });
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception, true);
                return false;
            }
        }

        private void NavigateToTarget(CompareResultViewInfo dataItem)
        {
            try
            {
                this.CompareResultSummariesContext.SelectedItem = dataItem;
                this.CommandHandler.NavigateToTargetCommand.Execute(new object[] { dataItem });
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception, true);
            }
        }

        private bool CanNavigateToTarget(CompareResultViewInfo dataItem)
        {
            try
            {
                return CommandHandler.NavigateToTargetCommand.CanExecute(new object[] { dataItem });
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception, true);
                return false;
            }
        }
    }
}
