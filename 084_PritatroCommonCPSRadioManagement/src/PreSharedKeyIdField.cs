/*
 * Offers a list of pre-shared key aliases of type T; subclasses decide how keys are listed and
 * what selecting a key fills in. _keyList and _items are rebuilt together so that item i was made
 * from key i, and GetKeyFromItem relies on that alignment. The selected key's ReferenceCount is
 * raised when it is selected and lowered when another key is selected or the node is disposed.
 * Edit, add, delete and refresh events rebuild the lists through the main-thread delegator, with
 * _updatingSelectedValue set where reselection should leave the counts alone. The four
 * subscriptions made in the constructor are removed when the node is disposed.
 */
using Pritatro.Common.Communication.CommonUtil;

using BL.Core;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

using MatrixKey = Pritatro.CommonCPS.Server.EntityModel.MatrixKey;

using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Events;
using CommonServiceLocator;

using Pritatro.CommonCPS.RadioManagement.SharedServices;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal abstract class PreSharedKeyIdField<T> : ListField
        where T : MatrixKey
    {
        protected const string PSKDATA_PSKDATA = "PSKDATA_PSKDATA";
        protected const string DMR3PSKDATA_PSKDATA = "DMR3PSKDATA_PSKDATA";
        protected const string PSKDATA_PSKID = "PSKDATA_PSKID";
        protected const string DMR3PSKDATA_PSKID = "DMR3PSKDATA_PSKID";

        private readonly ObservableCollection<ListFieldItem> _items;
        private ListFieldItem _selectItem;
        /// <summary>
        /// This list runs parallel to _items: it has the same order and count after each full
        /// rebuild.
        /// </summary>
        private readonly List<T> _keyList;
        private readonly Lazy<IEventAggregator> _lazyEventAggregator;
        protected readonly IServerAccessor _serverAccessor;
        private readonly IMainThreadDelegator _mainThreadDelegator;
        /// <summary>
        /// While this is true, ProtectFromRemoving and ReleaseRemovingProtection return early, so
        /// reselecting after a rebuild leaves ReferenceCount unchanged.
        /// </summary>
        private bool _updatingSelectedValue;

        protected abstract IList<T> ListKeys(MatrixKeyType keyType, int startIndex, int count);
        protected abstract void FillKeyValues(T key);

        public PreSharedKeyIdField(IField node,
                                   Lazy<IEventAggregator> lazyEventAggregator,
                                   IServerAccessor serverAccessor,
                                   IMainThreadDelegator mainThreadDelegator)
            : base(node)
        {
            _lazyEventAggregator = lazyEventAggregator;
            _serverAccessor = serverAccessor;
            _mainThreadDelegator = mainThreadDelegator;
            _items = new ObservableCollection<ListFieldItem>();
            _keyList = new List<T>();
            // The lists must be built before the node value can be matched to an item, and the
            // item must be matched before its key can be protected.
            RebuildItems();
            SetSelectedItemFromNode();
            // isCreation is passed so that a key loaded with ReferenceCount 0 stays at 0, while a
            // loaded key with count 2 becomes 3.
            ProtectFromRemoving(_selectItem, true);
            // The null-conditional means that if the lazy aggregator yields null, no handler is
            // subscribed.
            _lazyEventAggregator.Value?.GetEvent<EditedPreSharedKeyEvent>().Subscribe(OnPreSharedKeyEdited);
            _lazyEventAggregator.Value?.GetEvent<AddedPreSharedKeyEvent>().Subscribe(OnPreSharedKeyAdded);
            _lazyEventAggregator.Value?.GetEvent<DeletedPreSharedKeyEvent>().Subscribe(OnPreSharedKeyDeleted);
            _lazyEventAggregator.Value?.GetEvent<RequestedPreSharedKeysRefreshEvent>().Subscribe(OnRefreshRequested);
            Node.Disposed += new Action(OnDisposed);
        }

        private void RebuildItems()
        {
            RebuildKeys();
            RebuildFieldItems();
        }

        private void RebuildFieldItems()
        {
            _items.Clear();
            foreach (T key in _keyList)
            {
                ListFieldItem item = CreateListFieldItemFromKey(key);
                _items.Add(item);
            }
        }

        private static ListFieldItem CreateListFieldItemFromKey(T key)
        {
            // Both the stored value and the display text are the key's alias, so items are matched
            // to keys by alias elsewhere.
            return new ListFieldItem(key.Alias.ToString(System.Globalization.CultureInfo.InvariantCulture), key.Alias.ToString(System.Globalization.CultureInfo.InvariantCulture), true, true);
        }

        private void RebuildKeys()
        {
            _keyList.Clear();
            // Start index 0 with count int.MaxValue asks for every pre-shared key in one call.
            IList<T> keys = ListKeys(MatrixKeyType.PRESHAREDKEYS, 0, int.MaxValue);
            _keyList.AddRange(keys);
        }

        public override ObservableCollection<ListFieldItem> Items
        {
            get { return _items; }
        }

        public override bool IsReferField
        {
            get
            {
                return false;
            }
        }

        protected override ListFieldItem SelectedItem
        {
            get { return _selectItem; }
            set
            {
                if (NeedSetSelectedItem(value))
                {
                    DoModifyBlValue(() => SetSelectedItem(value));
                }
            }
        }

        protected override bool NeedSetSelectedItem(ListFieldItem value)
        {
            return value != _selectItem;
        }

        protected override bool SetSelectedItem(ListFieldItem value)
        {
            if (NeedSetSelectedItem(value))
            {
                if (null != value)
                {
                    // Clearing the selection to null leaves the previous key's count untouched;
                    // only replacing it with another item releases it.
                    ReleaseRemovingProtection(_selectItem);
                }
                _selectItem = value;
                if (null != _selectItem)
                {
                    ProtectFromRemoving(_selectItem);
                    // The key is found by position in the aligned lists before the subclass fills
                    // in its values.
                    T key = GetKeyFromItem(_selectItem);
                    FillKeyValues(key);
                }
                if (!IsLoading) { RaisePropertyChanged("SelectedItem"); }
                return true;
            }
            else
            {
                return false;
            }
        }

        private T GetKeyFromItem(ListFieldItem item)
        {
            // This works only because the lists are aligned: the item at index 2 maps to the key
            // at index 2.
            int itemIndex = _items.IndexOf(item);
            return _keyList[itemIndex];
        }

        private void ProtectFromRemoving(ListFieldItem item, bool isCreation = false)
        {
            if (_updatingSelectedValue || null == item)
            {
                return;
            }
            T key = GetKeyFromItem(item);
            if (isCreation && key.ReferenceCount == 0)
            {
                // Handle this specific case on the server side
                return;
            }
            key.ReferenceCount = key.ReferenceCount + 1;
        }

        private void ReleaseRemovingProtection(ListFieldItem item)
        {
            if (null == item)
            {
                return;
            }
            if (_updatingSelectedValue)
            {
                return;
            }
            // An item that is no longer in _items, such as one removed by the delete handler,
            // cannot be mapped to a key and is skipped.
            if (!IsKeyInItemList(item))
            {
                return;
            }
            T key = GetKeyFromItem(item);
            // The count is never lowered below zero.
            if (key.ReferenceCount > 0)
            {
                key.ReferenceCount = key.ReferenceCount - 1;
            }
        }

        protected override void UpdateItemsProperty()
        {
            // The selection is re-read from the node value before it is handed to the base class.
            SetSelectedItemFromNode();
            base.UpdateSelectedItem(SelectedItem);
        }

        private void SetSelectedItemFromNode()
        {
            // The match is on the item value against the node's string value, and no match yields
            // null.
            _selectItem = _items.Where(rc => rc.BLStrValue == Node.StrValue()).FirstOrDefault();
        }

        private void OnPreSharedKeyEdited(Guid Uuid)
        {
            // The flag is set before the main-thread rebuild and cleared after the Invoke call
            // returns.
            _updatingSelectedValue = true;
            // The selected key is taken before the rebuild, because the rebuild replaces the key
            // objects.
            T key = GetKeyFromSelectedItemField();
            if (null == key)
            {
                _updatingSelectedValue = false;
                return;
            }
            _mainThreadDelegator.Invoke(() =>
            {
                RebuildItems();
                // When a different key was edited, the lists are rebuilt and the selection is moved
                // to the rebuilt item with the same alias, without counting.
                if (key.Uuid == Uuid)
                {
                    // The edited key's new object is looked up so that its possibly changed alias
                    // can be reselected through the setter, which writes the node value.
                    key = _keyList.First(k => k.Uuid == Uuid);
                    SelectedItem = _items.First(i => i.BLStrValue == key.Alias);
                }
                else
                {
                    _selectItem = _items.FirstOrDefault(i => i.BLStrValue == _selectItem.BLStrValue);
                }
            });
            _updatingSelectedValue = false;
        }

        private T GetKeyFromSelectedItemField()
        {
            if (null == SelectedItem)
            {
                return null;
            }
            return _keyList.First(k => k.Alias == SelectedItem.BLStrValue);
        }

        private void OnPreSharedKeyAdded(Guid Uuid)
        {
            RebuildKeys();
            T         key  = _keyList.First(k => k.Uuid == Uuid);
            ListFieldItem item = CreateListFieldItemFromKey(key);
            // An item with this alias may already exist when the key was only edited; the items
            // are rebuilt either way so that they stay in step with the key list.
            _mainThreadDelegator.Invoke(() =>
            {
                RebuildFieldItems();
                // Reselection happens only if the old alias still exists. The rebuilt items are
                // new objects, so the reference check lets the setter run, and the flag keeps the
                // counts unchanged.
                if (null != _selectItem
                    &&  _items.Any(i => i.BLStrValue == _selectItem.BLStrValue))
                {
                    _updatingSelectedValue = true;
                    SelectedItem = _items.First(i => i.BLStrValue == _selectItem.BLStrValue);
                    _updatingSelectedValue = false;
                }
            });
        }

        private void OnPreSharedKeyDeleted(Guid UuiD)
        {
            // The key and item are looked up before removal. The item is removed on the main
            // thread, and the key list is then reloaded from the server.
            T key = _keyList.First(k => k.Uuid == UuiD);
            ListFieldItem item = Items.First(i => i.BLStrValue == key.Alias);
            _mainThreadDelegator.Invoke(() => Items.Remove(item));
            RebuildKeys();
        }

        private void OnRefreshRequested(object obj)
        {
            _mainThreadDelegator.Invoke(() => 
            { 
                // With nothing selected there is no key to keep, so only the lists are rebuilt.
                if (null == _selectItem)
                {
                    RebuildItems();
                    return;
                }
                _updatingSelectedValue = true;
                // The selected key is remembered before RebuildKeys replaces the key objects, so
                // it can be matched by Uuid afterwards.
                T key = GetKeyFromItem(_selectItem);
                RebuildKeys();
                T updatedKey = _keyList.FirstOrDefault(k => k.Uuid == key.Uuid);
                if (null == updatedKey)
                {
                    // Key deleted from RM Database
                    _serverAccessor.AddMatrixKey(key);
                    // The in-memory key is sent back to the server and the lists are rebuilt so
                    // that it reappears. The selection is assigned directly, without a node write
                    // or notification.
                    RebuildItems();
                    _selectItem = _items.First(i => i.BLStrValue == key.Alias);
                }
                else
                {
                    RebuildFieldItems();
                    // The key still exists, so it is reselected by its current alias through the
                    // setter, with counting suppressed by the flag.
                    SelectedItem = _items.First(i => i.BLStrValue == updatedKey.Alias);
                }
                _updatingSelectedValue = false;
            });
        }

        private bool IsKeyInItemList(ListFieldItem item)
        {
            return _items.Contains(item);
        }

        private void OnDisposed()
        {
            // Subscriptions are removed and the selected key's count is released only when the
            // lazy aggregator has created its value.
            if (_lazyEventAggregator.IsValueCreated)
            {
                _lazyEventAggregator.Value?.GetEvent<EditedPreSharedKeyEvent>().Unsubscribe(OnPreSharedKeyEdited);
                _lazyEventAggregator.Value?.GetEvent<AddedPreSharedKeyEvent>().Unsubscribe(OnPreSharedKeyAdded);
                _lazyEventAggregator.Value?.GetEvent<DeletedPreSharedKeyEvent>().Unsubscribe(OnPreSharedKeyDeleted);
                _lazyEventAggregator.Value?.GetEvent<RequestedPreSharedKeysRefreshEvent>().Unsubscribe(OnRefreshRequested);
                ReleaseRemovingProtection(_selectItem);
            }
            // Detaching the handler keeps this method from running again for the same node.
            Node.Disposed -= OnDisposed;
        }
    }
}
