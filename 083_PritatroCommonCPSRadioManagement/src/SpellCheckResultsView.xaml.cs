/*
 * Code-behind for the spell-check results grid, passing user actions on to the
 * SpellCheckResultsViewModel held in DataContext. The constructor subscribes to the grid's
 * selected-record collection, so each selection change rewrites the view model's
 * SelectedSpellCheckResults list. A double click on a record sends that record's data item to
 * FocusOnRadioFeatureFieldCommand. Both handlers expect DataContext to already be that view model.
 */
using System.Collections.Specialized;
using System.Windows.Input;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for SpellCheckResultsView.xaml
    /// </summary>
    public partial class SpellCheckResultsView
    {
        public SpellCheckResultsView()
        {
            InitializeComponent();
            // The subscription has to come after InitializeComponent, because dgrResult only
            // exists once the markup is loaded.
            this.dgrResult.SelectedItems.Records.CollectionChanged += this.Records_CollectionChanged;
        }

        /// <summary>
        /// Mouse Double Click handle
        /// </summary>
        private void OnMouseDoubleClick(object sender,MouseButtonEventArgs e)
        {
            // The sender is cast to a record presenter, and the data item behind that record
            // becomes the command parameter.
            var dataRecordPresenter = (DataRecordPresenter)sender;
            var viewModel = this.DataContext as SpellCheckResultsViewModel;
            viewModel.FocusOnRadioFeatureFieldCommand.Execute(dataRecordPresenter.DataRecord.DataItem);
        }

        /// <summary>
        /// Records Collection Changed
        /// </summary>
        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var viewModel = this.DataContext as SpellCheckResultsViewModel;
            var selectedResults = viewModel.SelectedSpellCheckResults;

            // With at least one record selected, the current list is reused after clearing, or a
            // new one is made if it is null, and is then refilled from the grid. With no
            // selection, the existing list is only emptied.
            if (this.dgrResult.SelectedItems.Records.Count > 0)
            {
                if (selectedResults == null)
                {
                    selectedResults = new ObservableCollectionFast<SpellCheckResultItem>();
                }
                else
                {
                    selectedResults.Clear();
                }
                
                // Items come from either selected cells or selected records, typed as
                // SpellCheckResultItem.
                selectedResults.Reset(dgrResult.SelectedItems.GetDataItemsFromSelectedCellsOrRecords<SpellCheckResultItem>());
                viewModel.SelectedSpellCheckResults = selectedResults;
            }
            else
            {
                // The null-conditional operator skips the clear when the view model has no list.
                selectedResults?.Clear();
            }
        }
    }
}
