/*
 * Keeps row selection in an RMDataGrid in step with a persisted last selection. Once the grid has
 * loaded, it listens for record initialization, record collection changes and selection changes.
 * When records are reset, it asks the local service which IDs were last selected for that kind of
 * item and reselects them. When items are added, it selects them, and when the selection changes,
 * it saves the selected radios, systems or jobs back to the service. A shared
 * _isProcessingSelection flag marks selections made here so they are not saved again, and Disable
 * and Enable detach and reattach every handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls.CustomControls.XamGridHelpers
{
    class RMDataGridRowSelector
    {
        #region Fields

        protected readonly RMDataGrid _grid;
        /// <summary>
        /// True while this class changes the selection itself; OnSelectedItemsChanged ignores any
        /// change made while it is set.
        /// </summary>
        private bool _isProcessingSelection;

        #endregion

        public bool IsEnabled { get; private set; }

        /// <summary>
        /// Set when a new record is initialized outside the view cache, so the next Reset can be
        /// skipped as a sort pass; the next collection change of any kind clears it.
        /// </summary>
        protected bool _isGridSortingNewItem;

        public RMDataGridRowSelector(RMDataGrid grid)
        {
            _grid = grid;
            _grid.Loaded += Initialize;
            IsEnabled = true;
        }

        private void Initialize(object sender, RoutedEventArgs args)
        {
            // Removing first leaves one subscription per handler when Loaded fires more than once;
            // removing a handler that was never added does nothing.
            UnregisterEvents();
            RegisterEvents();
        }

        private void RegisterEvents()
        {
            _grid.InitializeRecord += OnInitializeRecord;
            _grid.Records.CollectionChanged += OnCollectionChanged;
            _grid.Records.DataPresenter.SelectedItemsChanged += OnSelectedItemsChanged;
        }

        private void UnregisterEvents()
        {
            _grid.InitializeRecord -= OnInitializeRecord;
            _grid.Records.CollectionChanged -= OnCollectionChanged;
            _grid.Records.DataPresenter.SelectedItemsChanged -= OnSelectedItemsChanged;
        }

        private void OnInitializeRecord(object sender, InitializeRecordEventArgs e)
        {
            // When the grid holds a single record that is not yet selected, that record is
            // selected automatically, flagged so the change is not saved as the user's selection.
            if (!e.ReInitialize && !e.Record.IsSelected && _grid.Records.Count == 1)
            {
                _isProcessingSelection = true;
                try
                {
                    e.Record.IsSelected = true;
                }
                finally
                {
                    _isProcessingSelection = false;
                }
            }

            if (!e.ReInitialize && !_grid.IsLoadingItemsFromViewCache)
            {
                _isGridSortingNewItem = true;
            }
        }

        protected virtual void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // if this is not first Grid load, first collection changed Reset happens because of Sorting and SelectedItems are already set
                // because of RefreshView call -> ignore the first time, the second call will be new items added
                if (_isGridSortingNewItem)
                {
                    _isGridSortingNewItem = false;
                    // With data items present, the Reset is treated as a sort pass and skipped;
                    // with none, it falls through to restore the last selection.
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

            // Added items are selected only when the grid is visible and not filling from its view
            // cache; a Reset carries no NewItems, so it stops here.
            if (CanSelect() == false)
            {
                return;
            }

            if (e.NewItems == null || e.NewItems.Count == 0)
            {
                return;
            }

            SelectRecords(e.NewItems);
        }

        protected bool CanSelect()
        {
            return !_grid.IsLoadingItemsFromViewCache && _grid.Visibility == Visibility.Visible;
        }

        // Check the cache for the last records that were selected
        // and save them to our needed selection model.
        // This should be called every time records have been reset
        protected void SelectLastSelectedRecords()
        {
            var recordMgr = _grid.RecordManager;
            var records = recordMgr.Current.OfType<DataRecord>().ToList();

            if (!records.Any())
            {
                return;
            }

            var firstItem = records.First().DataItem;
            // The first record's data item tells the local service which kind of item to look up;
            // the result is compared against the string form of each row's ID.
            var lastSelectedItems = LocalServiceProxy.GetInstance().LocalService.GetLastSelected(firstItem);
            if (lastSelectedItems == null || lastSelectedItems.Count == 0)
            {
                return;
            }
            _isProcessingSelection = true;
            try
            {               
                // Only rows whose data item is a UIModelBase can match; if two saved IDs match
                // rows, both rows are selected, and the first in record order becomes active and
                // is scrolled to.
                var recordsToSelect = records.Where(x => x.DataItem is UIModelBase && lastSelectedItems.Contains(((UIModelBase)x.DataItem).ID.ToString())).ToArray();
                if (recordsToSelect.Any())
                {
                    var newRecords = recordsToSelect.Cast<Record>().ToArray();
                    _grid.SelectedItems.Records.Clear();
                    _grid.SelectedItems.Records.AddRange(newRecords);
                    _grid.ActiveRecord = newRecords.FirstOrDefault();
                    ScrollToSelected(newRecords.FirstOrDefault());
                }
            }
            finally
            {
                _isProcessingSelection = false;
            }
        }

        public void SelectNewRecords(IList newItems)
        {
            if (CanSelect())
            {
                SelectRecords(newItems);
            }
        }

        public void SelectRecords(IList newItems)
        {
            // Items that are not Record instances are dropped, and with none left nothing changes;
            // otherwise the sort is refreshed, the selection cleared and the first record made
            // active before all of them are selected. This path does not set
            // _isProcessingSelection, so OnSelectedItemsChanged may save the result as the last
            // selection.
            var records = newItems.OfType<Record>().ToArray();
            if (records.Any())
            {
                _grid.Records.RefreshSort();
                _grid.SelectedItems.Records.Clear();
                _grid.ActiveRecord = records.FirstOrDefault();
                _grid.SelectedItems.Records.AddRange(records);
            }
        }

        private void OnSelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            // Skips selections made by this class, and those made while the grid reports it is
            // selecting an item itself.
            if (_isProcessingSelection || _grid.IsSelectingItem)
            {
                return;
            }

            var selectedItems = _grid.Records.DataPresenter.SelectedItems.Records.OfType<DataRecord>().ToList();
            if (!selectedItems.Any())
            {
                // In cell selection mode no records are selected, so each selected cell's record
                // is used instead; a record appears once per selected cell.
                var cells = _grid.Records.DataPresenter.SelectedItems.Cells.OfType<Cell>();
                selectedItems = cells.Select(x => x.Record).ToList();
            }

            if (selectedItems != null && selectedItems.Any())
            {
                SaveLastSelection(selectedItems);
            }
        }

        private void SaveLastSelection(List<DataRecord> selectedItems)
        {
            try
            {
                var firstItem = selectedItems.First().DataItem;
                // The first item's type decides which setting is saved; selections of other types
                // are not saved, and any exception from saving is discarded.
                if (firstItem as RadioBase != null)
                {
                    SaveSelection<RadioBase>(selectedItems);
                }
                else if (firstItem as PCRSystem != null)
                {
                    SaveSelection<PCRSystem>(selectedItems);
                }
                else if (firstItem as JobContainer != null)
                {
                    SaveSelection<JobContainer>(selectedItems);
                }
            }
            catch { }
        }

        protected virtual void ScrollToSelected(Record record)
        {
            // Uses the record's index in Records as the vertical offset; nothing happens when the
            // grid has no scroll info or cannot scroll vertically.
            if (_grid.ScrollInfo != null && _grid.ScrollInfo.CanVerticallyScroll)
            {
                var index = _grid.Records.IndexOf(record);
                _grid.ScrollInfo.SetVerticalOffset(index);
            }
        }

        public void SaveSelection<T>(IEnumerable<DataRecord> items) where T : UIModelBase
        {
            var selectedRecords = new List<T>();
            foreach (var item in items)
            {
                // Data items that are not T are left out, so the list passed to the service can be
                // empty.
                var uiModel = item.DataItem as T;
                if (uiModel != null)
                {
                    selectedRecords.Add(uiModel);
                }
            }
            LocalServiceProxy.GetInstance().LocalService.SaveLastSelectedItemSetting<T>(selectedRecords);
        }

        internal void Disable()
        {
            // IsEnabled stops a second detach; Loaded is detached too, so a later load does not
            // reattach the handlers.
            if(IsEnabled)
            {
                UnregisterEvents();
                _grid.Loaded -= Initialize;
                IsEnabled = false;
            }
                
        }

        internal void Enable()
        {
            if (!IsEnabled)
            {
                // Handlers are reattached at once, and Loaded is hooked again so later loads
                // reinitialize them.
                RegisterEvents();
                _grid.Loaded += Initialize;
                IsEnabled = true;
            }
        }
    }
}
