/*
 * Keeps a two-list selection editor in step with a record set in which each record holds one
 * reference field, named by _refFieldName. InitItems builds the selected list from the records'
 * current references. It then builds the available list from sets or config records not yet
 * referenced, using the record array sorted by that field so membership can be found by binary
 * search. Selecting an item appends a record and writes the item's value into its reference field,
 * and deselecting removes that record again. _referredSetUUIDlToEmbeddedSetUUIDMapList links each
 * selected item's value to the UUID of the record holding it and must follow every such addition
 * and removal. For an instance of exactly this class, property-change notifications are dropped
 * while IsUIControlVisible is false, and one is raised when it turns true again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Core;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class MultiSelectionList_SingleRefField : MultiSelectionListEdit
    {
        /// <summary>
        /// Name of the reference field read from and written to every record of RecSet; it is also
        /// the key handed to the sort and search comparers.
        /// </summary>
        protected string _refFieldName;

        /// <summary>
        /// True from construction until the first InitItems call that gets past the visibility
        /// check. In teleport mode with a pool reference, it decides that set summaries are loaded
        /// into the available list on that first pass only.
        /// </summary>
        protected bool _isInitializeSet;
        /// <summary>
        /// Key is an item's BLStrValue (the referenced UUID or a generated placeholder GUID); value
        /// is the UUID of the record in RecSet that holds that reference. Dictionary.Add throws on
        /// a repeated key, so every path that adds here must keep keys unique.
        /// </summary>
        protected readonly Dictionary<string, string> _referredSetUUIDlToEmbeddedSetUUIDMapList = new Dictionary<string, string>();
        private bool isUIControlVisible = true;
        private const string KSeparator = "[$%#@!]";

        public MultiSelectionList_SingleRefField(IRecSet recSetNode, bool isTeleport, string refFieldName) : base(recSetNode, isTeleport)
        {
            _refFieldName = refFieldName;
            _isInitializeSet = true;
        }
        /// <summary>
        /// Gets and sets the reference field name.
        /// </summary>
        public string RefFieldName
        {
            get
            {
                return _refFieldName;
            }
            set
            {
                // Assigning a new name only stores it; no list is rebuilt until InitItems runs
                // again.
                if (value != _refFieldName)
                {
                    _refFieldName = value;
                }
            }
        }

        /// <summary>
        /// subclass as rule of try
        /// </summary>
        /// <param name="refreshPropertiesOperations"></param>

        public override void RaisePropertyChanged(RefreshPropertiesOperations refreshPropertiesOperations = RefreshPropertiesOperations.None)
        {
            // Only an instance of exactly this class is gated by visibility; any subclass passes
            // every notification on. In both paths the refreshPropertiesOperations argument is not
            // forwarded to the base call.
            if (!this.GetType().IsSubclassOf(typeof(MultiSelectionList_SingleRefField)))
            {
                if (IsUIControlVisible)
                {
                    RealLogicWhenPropertyChanged();
                }
                return;
            }
            RealLogicWhenPropertyChanged();
        }

        private void RealLogicWhenPropertyChanged()
        {
            base.RaisePropertyChanged();
        }

        /// <summary>
        /// Gets and sets whether the UI control is visible.
        /// When changed from false to true, refresh UI control.
        /// The default value is true.
        /// </summary>
        public bool IsUIControlVisible
        {
            get { return isUIControlVisible; }
            set
            {
                // Refresh when control is visible
                if (isUIControlVisible != value)
                {
                    isUIControlVisible = value;
                    // Only the hidden-to-visible change raises a notification; hiding the control
                    // raises none.
                    if (value)
                    {
                        RealLogicWhenPropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// The base class reads the same dictionary through this override, so both see every change
        /// made here.
        /// </summary>
        protected override Dictionary<string, string> _referredSetUuidlToSetUuidMap
        {
            get
            {
                return _referredSetUUIDlToEmbeddedSetUUIDMapList;
            }
        }

        protected override void InitItems(bool isRefreshSelectedListOnly)
        {
            isLoadingEvent = true;
            // On a hidden node the lists, the map and _isInitializeSet are left as they were, so
            // the first-load branch waits for a visible pass.
            if (!Node.UIVisible)
            {
                return;
            }
            // The map is rebuilt from scratch, since SetRecordsToSelectedList adds one entry per
            // record and a key left from an earlier pass would make Add throw.
            if (_referredSetUUIDlToEmbeddedSetUUIDMapList.Any())
            {
                _referredSetUUIDlToEmbeddedSetUUIDMapList.Clear();
            }
            INode[] sortedChildren = RecSet.Children;
            // The array is sorted by reference value inside this call and then binary-searched by
            // the available-list builders, so the two calls must stay in this order.
            SetRecordsToSelectedList(ref sortedChildren);
            SetSetsToAvailableList(isRefreshSelectedListOnly, ref sortedChildren);

            RefreshAllButton();
            isLoadingEvent = false;
            if (_isInitializeSet)
            {
                _isInitializeSet = false;
            }
        }

        /// <summary>
        /// Clears the selected list and adds exactly one item and one map entry per record in
        /// RecSet. Each record ends up in one of four cases: a reference to a config record, a
        /// reference to a teleport set, a reference to an unknown set, or a value that is not a
        /// record identifier.
        /// </summary>
        protected virtual void SetRecordsToSelectedList(ref INode[] sortedChildren)
        {
            ClearSelectedItems();
            // Referrence Setname list
            IList<string> RefSetNames = ConfigEditorService.GetRefSetAviTypeList(RecSet, _refFieldName);
            // Sorting by the reference field lets IsItemAlreadyExistInMultiSelectionListEdit and
            // CanAddReferenceInConfig search the array.
            Array.Sort(sortedChildren, new NodeSortComparer(_refFieldName));
            foreach (IRecord record in RecSet.Children)
            {
                IRefField currentRefField = ((INodePath)record).GetField(_refFieldName) as IRefField;
                // A field with no current set type falls back to its first available set type, so
                // AvaiRefSetTypeLst must then hold at least one entry or the index throws.
                string refSetType = string.IsNullOrEmpty(currentRefField.CurReferSetType) ?
                    currentRefField.AvaiRefSetTypeLst[0] : currentRefField.CurReferSetType;
                string refSetName = string.Empty;
                string refUuid = string.Empty;
                string currentRefSetType = string.Empty;

                bool isTeleportReference;
                bool isValid = true;

                if (currentRefField.Value.IsUnqiueRecordIdentifier())
                {
                    // The field's current set type is searched in the config. A UUID that is
                    // not found there is treated as a teleport reference.
                    var refRecord = ConfigModelBuilder.GetRecordByUuidInConfig(RecSet.Document, refSetType, currentRefField.Value);
                    if (refRecord == null)
                    {
                        // It is teleport reference.
                        Set refSetSummary = ConfigEditorService.LoadTeleportSetWithoutFieldsBuilding(currentRefField.Value);
                        // The UUID is neither in the config nor a loadable teleport set. It is
                        // shown as NA under a fresh random GUID and keeps the field's set type,
                        // and isValid stays true.
                        if (refSetSummary == null)
                        {
                            refSetName = Resources.NA;
                            refUuid = Guid.NewGuid().ToString();
                            currentRefSetType = refSetType;
                            isTeleportReference = true;
                        }
                        else
                        {
                            refSetName = ConfigEditorUtility.GetDisplayName(refSetSummary);
                            refUuid = refSetSummary.ID.ToString();
                            currentRefSetType = refSetSummary.SetType;
                            // A loaded teleport set is flagged as a teleport reference only when
                            // this editor is not itself in teleport mode.
                            isTeleportReference = !isTeleport;
                        }
                    }
                    else
                    {
                        refSetName = ConfigEditorUtility.GetDisplayName(refRecord);
                        refUuid = refRecord.UUID;
                        currentRefSetType = refRecord.RecSet.Name;
                        isTeleportReference = false;
                        // PCSCPS-2112, if MSGNL refered multiple Fav conventioanl channels with RX Tone squelch but refered conventional channel doesn't have RX Tone squelch enabled, they should be Invalid
                        isValid = ConfigSpecialOperation.CanAddReferenceInConfig(RecSet, _refFieldName, refRecord, sortedChildren);
                    }
                }
                else
                {
                    // A value that is not a record identifier is shown as NA, with a fresh GUID so
                    // it still gets a unique map key, and is marked invalid.
                    refSetName = Resources.NA;
                    refUuid = Guid.NewGuid().ToString();
                    currentRefSetType = "";
                    isTeleportReference = true;
                    isValid = false;
                }

                // Two records pointing to the same set would collide as keys. For example, if
                // records A and B both hold UUID X, A is keyed by X and B becomes NA under a new
                // GUID. isValid keeps whatever the earlier branch set.
                if (_referredSetUUIDlToEmbeddedSetUUIDMapList.ContainsKey(refUuid))
                {
                    refSetName = Resources.NA;
                    refUuid = Guid.NewGuid().ToString();
                    currentRefSetType = "";
                    isTeleportReference = true;
                }
                // Validity combines record, field and the reference check; visibility and
                // applicability combine record and field only.
                ListFieldItem item = new ListFieldItem(
                    refSetName,
                    refUuid,
                    record.UIValid && currentRefField.UIValid&&isValid,
                    record.UIVisible && currentRefField.UIVisible,
                    record.Applicable && currentRefField.Applicable,
                    isTeleportReference,
                    currentRefSetType,
                    false);

                // add Node Info
                item.Node = currentRefField;

                AddOneItemIntoSelectedList(item);

                _referredSetUUIDlToEmbeddedSetUUIDMapList.Add(item.BLStrValue, ((record as IRecord).UUID));
            }
        }

        /// <summary>
        /// Does nothing when only the selected list is refreshed. Outside teleport mode, config
        /// records are always listed. In teleport mode, a pool reference lists set summaries on the
        /// first load only and leaves the available list untouched afterwards. A non-pool reference
        /// lists config records on every call.
        /// </summary>
        protected void SetSetsToAvailableList(bool isRefreshSelectedListOnly, ref INode[] sortedChildren)
        {
            if (!isRefreshSelectedListOnly)
            {
                if (isTeleport)
                {
                    if (_isInitializeSet) // Need init set in next call.
                    {
                        if (ConfigEditorUtility.IsReferPool(RecSet, _refFieldName))
                        {
                            UpdateAvailableListInSetMode(sortedChildren);
                        }
                        else
                        {
                            UpdateAvailableListInConfigMode(sortedChildren);
                        }
                    }
                    else if (!ConfigEditorUtility.IsReferPool(RecSet, _refFieldName))
                    {
                        UpdateAvailableListInConfigMode(sortedChildren);
                    }
                }
                else
                {
                    UpdateAvailableListInConfigMode(sortedChildren);
                }
            }
        }

        /// <summary>
        /// Copies state from the first record whose field value equals the item's value. An NA item
        /// keyed by a random GUID matches no record and keeps its flags. Unlike
        /// SetRecordsToSelectedList, validity here does not include the reference check.
        /// </summary>
        protected override void RefreshSelectedItem(ListFieldItem item)
        {
            foreach (IRecord record in RecSet.Children)
            {
                IRefField currentRefField = ((INodePath)record).GetField(_refFieldName) as IRefField;
                if (item.BLStrValue == currentRefField.Value)
                {
                    item.IsValid = (record.UIValid && currentRefField.UIValid);
                    item.IsVisible = (record.UIVisible && currentRefField.UIVisible);
                    item.IsApplicable = (record.Applicable && currentRefField.Applicable);
                    return;
                }
            }
        }

        /// <summary>
        /// In teleport mode every available item is enabled. Otherwise it mirrors the config record
        /// it names; if that record is missing, only IsValid is cleared and visibility and
        /// applicability are left as they were.
        /// </summary>
        protected override void RefreshAvailableItem(ListFieldItem item)
        {
            string setUUID = item.SelectedSetUuid;
            string refSetType = item.BLStrFieldType;

            if (isTeleport)
            {
                item.IsValid = true;
                item.IsVisible = true;
                item.IsApplicable = true;
            }
            else
            {
                var AttRecord = ConfigModelBuilder.GetRecordByUuidInConfig(RecSet.Document, refSetType, setUUID);
                if (AttRecord == null)
                {
                    item.IsValid = false;
                    return;
                }

                item.IsValid = AttRecord.UIValid;
                item.IsVisible = AttRecord.UIVisible;
                item.IsApplicable = AttRecord.Applicable;
            }
        }

        /// <summary>
        /// An item already selected is refused; otherwise whether RecSet can take one more record
        /// decides.
        /// </summary>
        protected override bool CanMoveItemToSelectedList(ListFieldItem item)
        {
            if (SelectedItems.Contains(item))
            {
                return false;
            }
            return RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().CanAddOneRecord(RecSet);
        }

        /// <summary>
        /// Refuses items already available, items with no map entry, and items whose mapped record
        /// UUID equals their own value. Any other item may move only if its holding record can be
        /// deleted.
        /// </summary>
        protected override bool CanMoveItemToAvailableList(ListFieldItem item)
        {
            if (Items.Contains(item))
            {
                return false;
            }
            string setUUID = string.Empty;
            if (_referredSetUUIDlToEmbeddedSetUUIDMapList.ContainsKey(item.BLStrValue))
            {
                setUUID = _referredSetUUIDlToEmbeddedSetUUIDMapList[item.BLStrValue];
            }

            if (string.IsNullOrEmpty(setUUID) || (setUUID == item.BLStrValue))
            {
                return false;
            }
            return RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().CanDeleteOneRecord(RecSet, setUUID);
        }

        /// <summary>
        /// The capability check runs here and again inside MoveOneItemToSelecteds. Only this path
        /// wraps the move in DoModifyBlValue; the WithoutRefresh variant calls it directly.
        /// </summary>
        protected override void MoveOneItemToSelectedList(ListFieldItem item)
        {
            if (CanMoveItemToSelectedList(item))
            {
                DoModifyBlValue(() => MoveOneItemToSelecteds(item));
            }
        }

        protected override void MoveOneItemToSelectedListWithoutRefresh(ListFieldItem item)
        {
            MoveOneItemToSelecteds(item);
        }

        private void MoveOneItemToSelecteds(ListFieldItem item)
        {
            if (CanMoveItemToSelectedList(item))
            {
                ToSelectedList(item);
            }
        }

        /// <summary>
        /// Items are checked one at a time inside a single DoModifyBlValue call, so each check sees
        /// the records appended for earlier items; items that fail are skipped.
        /// </summary>
        public override void MoveItemsToSelectedList(IList<ListFieldItem> items)
        {
            DoModifyBlValue(() =>
            {
                foreach (var item in items)
                {
                    if (CanMoveItemToSelectedList(item))
                    {
                        ToSelectedList(item);
                    }
                }
            });
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for an item with no map entry. Unlike the batch
        /// path, a refused deletion throws an Exception instead of skipping the item.
        /// </summary>
        protected override void MoveOneItemToAvailableList(ListFieldItem item, string targetSetUUID = null)
        {
            // A SET can contain multiple fields refer to the same type of SET, but every SET UUID only refer to once.
            string recordUUID = _referredSetUUIDlToEmbeddedSetUUIDMapList[item.BLStrValue];
            if (RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().CanDeleteOneRecord(RecSet, recordUUID))
            {
                DoModifyBlValue(() => ToAvailableList(item, recordUUID));
            }
            else
            {
                throw new Exception(string.Format(CultureInfo.CurrentCulture, "Can not remove Set UUID[{0}]", recordUUID));
            }
        }


        public override void MoveItemsToAvailableList(IList<ListFieldItem> items)
        {
            DoModifyBlValue(() => MoveItemsToAvailables(items));
        }

        public override void MoveItemsToAvailableListWithoutRefresh(IList<ListFieldItem> items)
        {
            MoveItemsToAvailables(items);
        }

        /// <summary>
        /// Items whose record cannot be deleted are skipped silently; an item with no map entry
        /// still throws at the indexer.
        /// </summary>
        private void MoveItemsToAvailables(IList<ListFieldItem> items)
        {
            foreach (var item in items)
            {
                string recordUUID = _referredSetUUIDlToEmbeddedSetUUIDMapList[item.BLStrValue];
                if (RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().CanDeleteOneRecord(RecSet, recordUUID))
                {
                    ToAvailableList(item, recordUUID);
                }
            }
        }

        /// <summary>
        /// Wraps the UUID in a probe BLRecord and binary-searches with NodeComparer. The result is
        /// only meaningful when the array was sorted by the same field, as SetRecordsToSelectedList
        /// does with NodeSortComparer.
        /// </summary>
        private bool IsItemAlreadyExistInMultiSelectionListEdit(string refFieldReferToUUIDs,
            INode[] sortedChildren)
        {
            bool isExist = false;
            BLRecord currentRefRecord = new BLRecord(refFieldReferToUUIDs);
            if (Array.BinarySearch(sortedChildren, currentRefRecord, new NodeComparer(_refFieldName)) >= 0)
            {
                isExist = true;
            }
            return isExist;
        }

        /// <summary>
        /// Appends one record and points its reference field at the item. If AddOneRecord returns
        /// null, nothing changes. A record lacking the field throws LegacyCommonException before
        /// any list or map change.
        /// </summary>
        protected virtual void ToSelectedList(ListFieldItem item)
        {
            IRecord newScanRecord = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(RecSet);
            if (newScanRecord != null)
            {
                IField fieldNode = ((INodePath)newScanRecord).GetField(_refFieldName);
                if (fieldNode == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.FormatStringException, "refField");
                }
                UpdateUUIDToNewSet(fieldNode as IRefField, item);
                MoveItemToSelectedList(item, newScanRecord);
            }
        }

        /// <summary>
        /// In teleport mode with a pool reference, the set type is forced together with the value;
        /// every other case assigns only the value.
        /// </summary>
        protected void UpdateUUIDToNewSet(IRefField refField, ListFieldItem item)
        {
            if (isTeleport)
            {
                if (ConfigSpecialOperation.IsReferPool(RecSet, _refFieldName))
                {
                    refField.ForceSetValue(item.BLStrFieldType, item.BLStrValue);
                }
                else
                {
                    refField.Value = item.BLStrValue;
                }
            }
            else
            {
                refField.Value = item.BLStrValue;
            }
        }

        protected void MoveItemToSelectedList(ListFieldItem item, IRecord newScanRecord)
        {
            // The map entry goes in before the base list move, so a value already in the map
            // throws here and the lists stay unchanged.
            _referredSetUUIDlToEmbeddedSetUUIDMapList.Add(item.BLStrValue, newScanRecord.UUID);
            base.MoveOneItemToSelectedList(item);
        }

        /// <summary>
        /// Removes the holding record and its map entry. The item returns to the available list
        /// only if it is not dirty and the set may still be referenced here; otherwise it is just
        /// dropped from the selected list. A failed removal throws.
        /// </summary>
        private void ToAvailableList(ListFieldItem item, string recordUUID)
        {
            if (ConfigEditorUtility.RemoveSet(RecSet, recordUUID))
            {
                _referredSetUUIDlToEmbeddedSetUUIDMapList.Remove(item.BLStrValue);
                bool canRefByValidMemeber = false;
                if (!item.IsDirty)
                {
                    if (TelePortMode)
                    {
                        // new Guid throws FormatException if the item's value is not a GUID
                        // string.
                        canRefByValidMemeber = ConfigSpecialOperation.CanAddReferenceInTeleport(RecSet, _refFieldName, new Guid(item.BLStrValue));
                    }
                    else
                    {
                        IRecord record = ConfigModelBuilder.GetRecordByUuidInConfig(RecSet.Document, item.BLStrFieldType, item.SelectedSetUuid);
                        if (record != null)
                        {
                            // The record was just removed, so the array sorted in InitItems no
                            // longer matches RecSet and is rebuilt and re-sorted before the check.
                            INode[] sortedChildren = RecSet.Children;
                            Array.Sort(sortedChildren, new NodeSortComparer(_refFieldName));
                            canRefByValidMemeber = ConfigSpecialOperation.CanAddReferenceInConfig(RecSet, _refFieldName, record, sortedChildren);
                        }
                    }
                }
                if (!item.IsDirty && canRefByValidMemeber)
                {
                    base.MoveOneItemToAvailableList(item);
                }
                else
                {
                    if (SelectedItems.Contains(item))
                    {
                        SelectedItems.Remove(item);
                    }
                }
            }
            else
            {
                throw new Exception(string.Format(CultureInfo.CurrentCulture, "Remove SET failed UUID[{0}]", recordUUID));
            }
        }

        /// <summary>
        /// Lists every set summary of the allowed reference types that no record references yet and
        /// that passes the teleport reference check. Every such item is created valid, visible and
        /// applicable.
        /// </summary>
        private void UpdateAvailableListInSetMode(INode[] sortedChildren)
        {
            ClearAvailableItems();
            IList<string> RefSetNames = ConfigEditorService.GetRefSetAviTypeList(RecSet, _refFieldName);

            var refSetSummaryCollection = ConfigEditorService.GetSetSummaries(RefSetNames.ToList());

            foreach (var refSetSummary in refSetSummaryCollection)
            {
                bool isExit = IsItemAlreadyExistInMultiSelectionListEdit(refSetSummary.ID.ToString(), sortedChildren);
                if (!isExit)
                {
                    bool canAddRefTeleport = ConfigSpecialOperation.CanAddReferenceInTeleport(RecSet, _refFieldName,
                        new Guid(refSetSummary.ID.ToString()));
                    if (canAddRefTeleport)
                    {
                        ListFieldItem item = new ListFieldItem(ConfigEditorUtility.GetDisplayName(refSetSummary), refSetSummary.ID.ToString(), true, true, true, false, refSetSummary.SetType, false);
                        AddOneItemIntoAvailableList(item);
                    }
                }
            }
        }

        /// <summary>
        /// Lists config records of the allowed reference types that no record references yet. A
        /// record is skipped when it is invalid in the UI or when CanAddReferenceInConfig refuses
        /// it against the current references.
        /// </summary>
        private void UpdateAvailableListInConfigMode(INode[] sortedChildren)
        {
            ClearAvailableItems();
            IList<IRecord> RefRecordsInConfig = ConfigEditorUtility.GetRefSetAviRecordList(RecSet, _refFieldName);
            foreach (var refRecord in RefRecordsInConfig)
            {
                bool isExit = IsItemAlreadyExistInMultiSelectionListEdit(refRecord.UUID, sortedChildren);
                if (!isExit)
                {
                    var selectedConfigRecord = ConfigModelBuilder.GetRecordByUuidInConfig(RecSet.Document,
                        refRecord.RecSet.Name, refRecord.UUID);
                    if (selectedConfigRecord.UIValid)
                    {
                        bool canAddReference = ConfigSpecialOperation.CanAddReferenceInConfig(RecSet, _refFieldName,
                            selectedConfigRecord, sortedChildren);
                        if (canAddReference)
                        {
                            ListFieldItem item = new ListFieldItem(ConfigEditorUtility.GetDisplayName(refRecord), refRecord.UUID, true, true, true, false, refRecord.RecSet.Name, false);
                            AddOneItemIntoAvailableList(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reverse lookup by linear scan. It returns the first key whose record UUID matches, or an
        /// empty string when the input is empty or nothing matches.
        /// </summary>
        protected string GetCombinedUUIDBySetUUID(string setUUID)
        {
            string combinedUUID = string.Empty;
            if (string.IsNullOrEmpty(setUUID))
            {
                return combinedUUID;
            }

            foreach (KeyValuePair<String, String> pair in _referredSetUUIDlToEmbeddedSetUUIDMapList)
            {
                if (pair.Value == setUUID)
                {
                    combinedUUID = pair.Key;
                    break;
                }
            }
            return combinedUUID;
        }

        /// <summary>
        /// Returns the record UUID mapped to the key, or the input unchanged when it is not a key.
        /// </summary>
        protected string GetSetUUIDByCombinedUUID(string combinedUUID)
        {
            string setUUID = combinedUUID;
            if (_referredSetUUIDlToEmbeddedSetUUIDMapList.ContainsKey(combinedUUID))
            {
                setUUID = _referredSetUUIDlToEmbeddedSetUUIDMapList[combinedUUID];
            }
            return setUUID;
        }
    }
}
