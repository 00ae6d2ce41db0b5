using System;
using System.Collections.Specialized;
using System.Linq;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls.CustomControls.XamGridHelpers
{
    /// <summary>
    /// Radio grid version: a reset restores the last selection, but an add selects only the radio
    /// whose DeviceUuid matches AwaitedRadioId.
    /// </summary>
    class RMRadioDataGridRowSelector : RMDataGridRowSelector
    {
        // Only apply to adding a new radio.
        // Because we don't want a grid load to force scroll to an item
        public Guid AwaitedRadioId { get; internal set; }

        public RMRadioDataGridRowSelector(RMRadioDataGrid grid) : base(grid)
        {
        }

        protected override void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // if this is not first Grid load, first collection changed Reset happens because of Sorting and SelectedItems are already set
                // because of RefreshView call -> ignore the first time, the second call will be new items added
                if (_isGridSortingNewItem)
                {
                    _isGridSortingNewItem = false;
                    if (_grid.DataItems.Count != 0)
                    {
                        return;
                    }
                }
                // w8 when the reset refresh is for sorting not vertical scroll
                if(!_grid.IsLoadingItemsFromViewCache)
                    SelectLastSelectedRecords();
            }
            else
            {
                if (_isGridSortingNewItem)
                {
                    _isGridSortingNewItem = false;
                }
            }

            if (CanSelect() == false)
            {
                return;
            }

            // Guid.Empty means no radio is awaited, so new items are not selected.
            if (e.NewItems == null || e.NewItems.Count == 0 || AwaitedRadioId.Equals(Guid.Empty))
            {
                return;
            }
            
            // Every new item is cast to DataRecord holding a RadioBase; any other item throws
            // here.
            var record = e.NewItems.Cast<DataRecord>().FirstOrDefault(x => ((RadioBase)x.DataItem).DeviceUuid.Equals(AwaitedRadioId));
            if (record != null)
            {
                SelectRecords(new [] { record });
                // The wait is cleared only once the radio is found, so a later add can still match
                // it.
                AwaitedRadioId = Guid.Empty;
            }
        }

        protected override void ScrollToSelected(Record record)
        {
            // do nothing. We don't want a grid load to force scroll to an item
            // We don't need to scroll whenever we have selected radios
            return;
        }
    }
}
