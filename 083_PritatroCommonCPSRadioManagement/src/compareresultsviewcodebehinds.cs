/*
 * Connects the Infragistics results grid to CompareResultsViewModel. Each time the DataContext
 * becomes a CompareResultsViewModel, the view hooks the summaries context's change notifications
 * and binds the source and target column headers to the context's aliases. Grid selection is
 * pushed into SelectedCompareResultItem. A SelectedItem change on the context re-queries both
 * navigate commands.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public partial class CompareResultsView
    {   
        public CompareResultsView()
        {
            InitializeComponent();
            dgrResult.SelectedItemsChanged += dgrResult_SelectedItemsChanged;
            this.DataContextChanged += CompareResultsView_DataContextChanged;            
        }

        private void CompareResultsView_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            CompareResultsViewModel viewModel = this.DataContext as CompareResultsViewModel;
            if (viewModel != null)
            {
                // Removing before adding keeps exactly one subscription when the same context
                // instance is seen again on a later DataContext change.
                viewModel.CompareResultSummariesContext.PropertyChanged -= new PropertyChangedEventHandler(CompareResultSummariesContext_PropertyChanged);
                viewModel.CompareResultSummariesContext.PropertyChanged += new PropertyChangedEventHandler(CompareResultSummariesContext_PropertyChanged);

                // The headers follow SourceDataAlias and TargetDataAlias through bindings, so
                // changing an alias relabels the columns without rebuilding the grid.
                System.Windows.Data.Binding sourceLabelBinding = new System.Windows.Data.Binding();
                sourceLabelBinding.Source = viewModel.CompareResultSummariesContext;
                sourceLabelBinding.Path = new System.Windows.PropertyPath("SourceDataAlias");
                System.Windows.Data.BindingOperations.SetBinding(this.SourceValueField,
                                 Infragistics.Windows.DataPresenter.Field.LabelProperty,
                                 sourceLabelBinding);

                System.Windows.Data.Binding targetLabelBinding = new System.Windows.Data.Binding();
                targetLabelBinding.Source = viewModel.CompareResultSummariesContext;
                targetLabelBinding.Path = new System.Windows.PropertyPath("TargetDataAlias");
                System.Windows.Data.BindingOperations.SetBinding(this.TargetValueField,
                                 Infragistics.Windows.DataPresenter.Field.LabelProperty,
                                 targetLabelBinding);
            }
           
           
        }
        private void CompareResultSummariesContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedItem")
            {
                CompareResultsViewModel viewModel = this.DataContext as CompareResultsViewModel;
                // Navigation availability depends on the selected item, so both commands are
                // re-queried whenever the context reports a new SelectedItem.
                viewModel.NavigateToSourceCommand.RaiseCanExecuteChanged();
                viewModel.NavigateToTargetCommand.RaiseCanExecuteChanged();
            }
        }

        private void dgrResult_SelectedItemsChanged(object sender, Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs e)
        {
            // Only the first selected record is used, and any others are ignored. An empty
            // selection resets the view model's item to null.
            if (0 < dgrResult.SelectedItems.Records.Count)
            {
                DataRecord dataRecord = dgrResult.SelectedItems.Records[0] as DataRecord;
                // If the record's data item is not a CompareResultViewInfo, the selection becomes
                // null.
                CompareResultViewInfo selItem = dataRecord.DataItem as CompareResultViewInfo;
                (this.DataContext as CompareResultsViewModel).SelectedCompareResultItem = selItem;
            }
            else
            {
                (this.DataContext as CompareResultsViewModel).SelectedCompareResultItem = null;
            }
        }
    }
}
