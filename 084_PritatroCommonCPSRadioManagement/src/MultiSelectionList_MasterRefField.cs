/*
 * Keeps a multi-select list whose entries stand for member records of a record set, where each
 * member record holds two reference fields, a master reference and a slave reference. Each entry
 * is keyed by a combined string made of the master UUID, a separator and the slave UUID, and a
 * private map links that key to the member record's UUID. InitItems rebuilds the selected list
 * from the current member records and fills the map, then may rebuild the available list from
 * either teleport set summaries or config records. Moving an entry to the selected side creates a
 * member record and writes both references. Moving it back deletes the member record found through
 * the map and offers the entry again only when its slave can still be referred to.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.ItemMover;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using RMCBLL;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Selected entries carry the combined key in BLStrValue and the combined master/slave type in
    /// BLStrFieldType. The add, remove and refresh paths all parse these two strings back into
    /// their parts.
    /// </summary>
    public class MultiSelectionList_MasterRefField : MultiSelectionListEdit
    {
        //The separator to separate the master record UUID and the slave record UUID
        private const string KSeparator = "[$%#@!]";

        //Field that referred by the maste set
        private readonly string _masterRefFieldName;

        //Field that referred by the slave set
        private string _slaveRefFieldName;

        //The display format reference chain for a reference item
        private readonly List<string> _displayReferFieldChain;

        /* Key: Master slave combined UUID
         * Value: Slave record UUID
         * */
        private readonly Dictionary<string, string> _combinedUUIDlToSetUUIDMapList = new();

        //Flag used to mark whether is the first time to initialize this control
        private bool _isInitializeSet;

        /// <summary>
        /// Created lazily by MemberItems. It is refreshed from RecSet before each use and then
        /// yields a (member record, master ref, slave ref) tuple per member, or answers whether a
        /// master/slave pair is already present.
        /// </summary>
        private IMemberItems _memberItems;

        /// <summary>
        /// Resolved lazily from the static cache below. It is used only in config mode to enumerate
        /// (master record, slave record set) pairs whose child records are the available
        /// candidates.
        /// </summary>
        private IMemberReferredRecordCandidates _memberReferredRecordCandidates;

        /// <summary>
        /// Shared by every instance of this control. The key is the two field names joined by the
        /// same separator used for record keys.
        /// </summary>
        private static readonly ConcurrentDictionary<string, IMemberReferredRecordCandidates> MemberReferredRecordCandidatesCache = new ConcurrentDictionary<string, IMemberReferredRecordCandidates>();

        /// <summary>
        /// This overload leaves _displayReferFieldChain null, and that null is passed as-is to
        /// every GetDisplayName call.
        /// </summary>
        public MultiSelectionList_MasterRefField(IRecSet recSetNode, bool isTeleport, string masterRefFieldName, string slaveRefFieldName)
            : base(recSetNode, isTeleport)
        {
            _masterRefFieldName = masterRefFieldName;
            _slaveRefFieldName = slaveRefFieldName;
            // Starting true makes the first InitItems call in teleport mode build the available
            // list even when the slave field refers to a pool. Later calls skip that rebuild.
            _isInitializeSet = true;
        }

        public MultiSelectionList_MasterRefField(IRecSet recSetNode, bool isTeleport, string masterRefFieldName, string slaveRefFieldName, List<string> displayReferFieldChain)
            : base(recSetNode, isTeleport)
        {
            _masterRefFieldName = masterRefFieldName;
            _slaveRefFieldName = slaveRefFieldName;
            _displayReferFieldChain = displayReferFieldChain;
            _isInitializeSet = true;
        }

        /// <summary>
        /// Changing the name does not recreate MemberItems or the cached candidates object, because
        /// both keep the field names they were built with. Only later sort comparers, reference
        /// checks and GetField calls read the new name.
        /// </summary>
        public string SlaveRefFieldName
        {
            get { return _slaveRefFieldName; }
            set
            {
                if (value != _slaveRefFieldName)
                {
                    _slaveRefFieldName = value;
                }
            }
        }

        /// <summary>
        /// The base class reads this map. Pointing it at the combined-key map means base lookups go
        /// from a combined key to the member record UUID.
        /// </summary>
        protected override Dictionary<string, string> _referredSetUuidlToSetUuidMap
        {
            get { return _combinedUUIDlToSetUUIDMapList; }
        }

        /// <summary>
        /// The instance is built once from the field names current at first access and is reused by
        /// every later refresh.
        /// </summary>
        protected IMemberItems MemberItems
        {
            get
            {
                if (_memberItems is null)
                {
                    _memberItems = new MemberItems(_masterRefFieldName, _slaveRefFieldName);
                }

                return _memberItems;
            }
        }

        protected IMemberReferredRecordCandidates MemberReferredRecordCandidates
        {
            get
            {
                if (_memberReferredRecordCandidates is null)
                {
                    // The cache is static and keyed by both the master and the slave field names,
                    // so only controls with the same pair of fields share the first instance
                    // created.
                    string cacheKey = GenerateCombinedUUID(_masterRefFieldName, _slaveRefFieldName);
                    if (MemberReferredRecordCandidatesCache.TryGetValue(cacheKey, out IMemberReferredRecordCandidates memberReferredRecordCandidates))
                    {
                        _memberReferredRecordCandidates = memberReferredRecordCandidates;
                    }
                    else
                    {
                        _memberReferredRecordCandidates = new MemberReferredRecordCandidates(_masterRefFieldName, _slaveRefFieldName);
                        MemberReferredRecordCandidatesCache.TryAdd(cacheKey, _memberReferredRecordCandidates);
                    }
                }

                return _memberReferredRecordCandidates;
            }
        }

        /// <summary>
        /// Must be implemented in Derived class to initialize all the fields.
        /// </summary>
        protected override void InitItems(bool isRefreshSelectedListOnly)
        {
            // When the node is hidden, nothing is rebuilt and _isInitializeSet stays true, so the
            // first visible call still counts as the initial one.
            isLoadingEvent = true;
            if (!Node.UIVisible)
            {
                return;
            }

            // The map is emptied first so that keys from an earlier pass do not trigger the
            // duplicate check or make the Add below throw.
            if (_combinedUUIDlToSetUUIDMapList.Any())
            {
                _combinedUUIDlToSetUUIDMapList.Clear();
            }

            ClearSelectedItems();

            MemberItems.Refresh(RecSet);

            // The children are sorted by the slave reference field. This ordered array is handed
            // to CanAddReferenceInConfig here and to the config-mode available-list builder below.
            INode[] sortedChildren = RecSet.Children;
            Array.Sort(sortedChildren, new NodeSortComparer(_slaveRefFieldName));

            foreach ((IRecord memberRecord, IRefField masterRef, IRefField slaveRef) in MemberItems.EnumerateMemberFields())
            {
                // When no set type is chosen yet, the first available type is used, so
                // AvaiRefSetTypeLst must hold at least one entry in that case.
                string masterRefFieldType = string.IsNullOrEmpty(masterRef.CurReferSetType) ? masterRef.AvaiRefSetTypeLst[0] : masterRef.CurReferSetType;
                string slaveRefFieldType = string.IsNullOrEmpty(slaveRef.CurReferSetType) ? slaveRef.AvaiRefSetTypeLst[0] : slaveRef.CurReferSetType;
                string displayName = string.Empty;
                string combinedUUID = string.Empty;
                string combinedUUIDType = string.Empty;
                bool isDirty = false;
                bool isReferenceValid = true;

                // Both reference values must be unique record identifiers. Otherwise the entry
                // becomes an N/A placeholder with a random key, an empty type, the dirty flag and
                // the invalid flag.
                if (masterRef.Value.IsUnqiueRecordIdentifier() && slaveRef.Value.IsUnqiueRecordIdentifier())
                {
                    // The slave is first looked up in the config document. If it is missing there,
                    // it is loaded as a teleport set, and if that also fails it becomes an N/A
                    // placeholder.
                    IRecord slaveRecord = ConfigModelBuilder.GetRecordByUuidInConfig(RecSet.Document, slaveRefFieldType, slaveRef.Value);
                    if (null == slaveRecord)
                    {
                        Set slaveSet = ConfigEditorService.LoadTeleportSetWithoutFieldsBuilding(slaveRef.Value);
                        if (null == slaveSet)
                        {
                            displayName = Resources.NA;
                            // A random GUID key contains no separator, so ParseCombinedUUID fails
                            // on it later. The map entry added below still links it to the member
                            // record, so it can be removed.
                            combinedUUID = Guid.NewGuid().ToString();
                            // Only the slave type is stored here, not a combined pair, so parsing
                            // the type also fails for this entry.
                            combinedUUIDType = slaveRefFieldType;
                            isDirty = true;
                        }
                        else
                        {
                            displayName = ConfigEditorUtility.GetDisplayName(slaveSet, _displayReferFieldChain);
                            combinedUUID = GenerateCombinedUUID(masterRef.Value, slaveRef.Value);
                            combinedUUIDType = GenerateCombinedUUID(masterRefFieldType, slaveRefFieldType);
                            // A slave that exists only as a teleport set is marked dirty unless
                            // this control is in teleport mode.
                            isDirty = !isTeleport;
                        }
                    }
                    else
                    {
                        displayName = ConfigEditorUtility.GetDisplayName(slaveRecord, _displayReferFieldChain);
                        combinedUUID = GenerateCombinedUUID(masterRef.Value, slaveRef.Value);
                        combinedUUIDType = GenerateCombinedUUID(masterRefFieldType, slaveRefFieldType);
                        isDirty = false;
                        // A slave found in config keeps its entry, but the entry is marked invalid
                        // when the reference may not be added among the sorted children.
                        isReferenceValid = ConfigSpecialOperation.CanAddReferenceInConfig(RecSet, _slaveRefFieldName, slaveRecord, sortedChildren);
                    }
                }
                else
                {
                    displayName = Resources.NA;
                    combinedUUID = Guid.NewGuid().ToString();
                    combinedUUIDType = string.Empty;
                    isDirty = true;
                    isReferenceValid = false;
                }

                // A pair that is already listed is shown as an invalid duplicate.
                if (_combinedUUIDlToSetUUIDMapList.ContainsKey(combinedUUID))
                {
                    // Example: two members both refer to master M and slave S. The first gets the
                    // key M+separator+S, and the second gets a random GUID and N/A. This keeps
                    // every map key unique.
                    displayName = Resources.NA;
                    combinedUUID = Guid.NewGuid().ToString();
                    combinedUUIDType = string.Empty;
                    isDirty = true;
                }

                // Validity requires the member record, both reference fields and the reference
                // check to be valid. Visibility and applicability require all three nodes.
                ListFieldItem selectedItem = new ListFieldItem(
                    displayName,
                    combinedUUID,
                    memberRecord.UIValid && masterRef.UIValid && slaveRef.UIValid && isReferenceValid,
                    memberRecord.UIVisible && masterRef.UIVisible && slaveRef.UIVisible,
                    memberRecord.Applicable && masterRef.Applicable && slaveRef.Applicable,
                    isDirty,
                    combinedUUIDType)
                {
                    Node = masterRef
                };
                AddOneItemIntoSelectedList(selectedItem);
                // The key is the entry's BLStrValue and the value is the member record UUID. The
                // delete paths read this mapping to find which record to remove.
                _combinedUUIDlToSetUUIDMapList.Add(selectedItem.BLStrValue, memberRecord.UUID);
            }

            // In config mode the available list is always rebuilt from config records. In teleport
            // mode a pool-referring slave field is rebuilt from set summaries only on the first
            // call, while other slave fields are rebuilt from config every time.
            if (!isRefreshSelectedListOnly)
            {
                if (isTeleport)
                {
                    if (_isInitializeSet)
                    {
                        if (ConfigEditorUtility.IsReferPool(RecSet, _slaveRefFieldName))
                        {
                            UpdateAvailableListInSetMode();
                        }
                        else
                        {
                            UpdateAvailableListInConfigMode(sortedChildren);
                        }
                    }
                    else
                    {
                        if (!ConfigEditorUtility.IsReferPool(RecSet, _slaveRefFieldName))
                        {
                            UpdateAvailableListInConfigMode(sortedChildren);
                        }
                    }
                }
                else
                {
                    UpdateAvailableListInConfigMode(sortedChildren);
                }
            }

            //Refresh buttons
            RefreshAllButton();
            isLoadingEvent = false;

            // Cleared only after a full pass, so later refreshes of a pool-referring teleport
            // control keep the available list built at initialization.
            _isInitializeSet = false;
        }

        /// <summary>
        /// Must be implemented in Derived class to refresh the selected fields specified in the parameter,
        /// this function just assign new status to the item in the selected list.
        /// </summary>
        protected override void RefreshSelectedItem(ListFieldItem item)
        {
            // The member tuples are rebuilt and the item is matched by recomputing each member's
            // combined key. Placeholder entries with random GUID keys never match and keep their
            // old flags.
            MemberItems.Refresh(RecSet);

            foreach ((IRecord memberRecord, IRefField masterRef, IRefField slaveRef) in MemberItems.EnumerateMemberFields())
            {
                string combinedUUID = GenerateCombinedUUID(masterRef.Value, slaveRef.Value);
                if (item.BLStrValue == combinedUUID)
                {
                    item.IsValid = memberRecord.UIValid && masterRef.UIValid && slaveRef.UIValid;
                    item.IsVisible = memberRecord.UIVisible && masterRef.UIVisible && slaveRef.UIVisible;
                    item.IsApplicable = memberRecord.Applicable && slaveRef.Applicable;

                    return;
                }
            }
        }

        /// <summary>
        /// Must be implemented in Derived class to refresh the available fields specified in the parameter,
        /// </summary>
        /// <param name="item"></param>
        protected override void RefreshAvailableItem(ListFieldItem item)
        {
            //Parse the UUIDs
            string masterUUID = string.Empty;
            string slaveUUID = string.Empty;
            string masterType = string.Empty;
            string slaveType = string.Empty;
            // Both the key and the type must split into exactly two parts. Placeholder entries
            // fail this test and are marked invalid.
            bool isCombinedUUIDParseSuccess = ParseCombinedUUID(item.BLStrValue, out masterUUID, out slaveUUID);
            bool isCombinedTypeParseSuccess = ParseCombinedUUID(item.BLStrFieldType, out masterType, out slaveType);

            if (isCombinedUUIDParseSuccess && isCombinedTypeParseSuccess)
            {
                if (true == isTeleport)
                {
                    // In teleport mode the available entry is treated as fully usable without
                    // looking up the slave.
                    item.IsValid = true;
                    item.IsVisible = true;
                    item.IsApplicable = true;
                }
                else
                {
                    //Handle single available item should be refreshed
                    //Check whether the available record has been deleted.
                    IRecord slaveRecord = ConfigModelBuilder.GetRecordByUuidInConfig(RecSet.Document, slaveType, slaveUUID); // Ensure the validity of the UUID in Combined UUID
                    // A slave that no longer exists only clears IsValid, and the other flags keep
                    // their previous values.
                    if (null == slaveRecord)
                    {
                        item.IsValid = false;
                    }
                    else
                    {
                        item.IsValid = slaveRecord.UIValid;
                        item.IsVisible = slaveRecord.UIVisible;
                        item.IsApplicable = slaveRecord.Applicable;
                    }
                }
            }
            else
            {
                item.IsValid = false;
            }
        }

        /// <summary>
        /// Specials when can move the item to selected list
        /// </summary>
        protected override bool CanMoveItemToSelectedList(ListFieldItem item)
        {
            // An entry already in the selected list is refused. Otherwise the answer depends on
            // whether the editor operations allow one more record in RecSet.
            if (SelectedItems.Contains(item))
            {
                return false;
            }

            return RMCBLLFactory.Get_EditorOperations_SingleInstance().CanAddOneRecord(RecSet);
        }

        protected override bool CanMoveItemToAvailableList(ListFieldItem item)
        {
            if (Items.Contains(item))
            {
                return false;
            }

            //Get the item records's set UUID
            string scanitemUUID = GetSetUUIDByCombinedUUID(item.BLStrValue);
            // The lookup returns its input unchanged when the key has no map entry. In that case
            // no member record is known to delete, so the move is refused.
            if (string.IsNullOrEmpty(scanitemUUID) || scanitemUUID.Equals(item.BLStrValue, StringComparison.Ordinal))
            {
                return false;
            }

            return RMCBLLFactory.Get_EditorOperations_SingleInstance().CanDeleteOneRecord(RecSet, scanitemUUID);
        }

        /// <summary>
        /// The eligibility check runs again inside MoveOneItemToSelecteds, and the whole change
        /// runs inside DoModifyBlValue with false.
        /// </summary>
        protected override void MoveOneItemToSelectedList(ListFieldItem item)
        {
            if (CanMoveItemToSelectedList(item))
            {
                DoModifyBlValue(() =>
                {
                    MoveOneItemToSelecteds(item);
                }
                , false);
            }
        }

        /// <summary>
        /// Performs the same move without the DoModifyBlValue wrapper.
        /// </summary>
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
        /// All eligible items are moved inside one DoModifyBlValue call. Items that fail the check
        /// are skipped without an error.
        /// </summary>
        public override void MoveItemsToSelectedList(IList<ListFieldItem> items)
        {
            DoModifyBlValue(() =>
            {
                foreach (ListFieldItem item in items)
                {
                    if (CanMoveItemToSelectedList(item))
                    {
                        ToSelectedList(item);
                    }
                }
            }, false);
        }

        /// <summary>
        /// Example: a key missing from the map comes back unchanged, so the caller-supplied
        /// targetSetUUID is used as the record to delete instead.
        /// </summary>
        protected override void MoveOneItemToAvailableList(ListFieldItem item, string targetSetUUID = null)
        {
            string scanitemUUID = GetSetUUIDByCombinedUUID(item.BLStrValue);
            if (item.BLStrValue.Equals(scanitemUUID, StringComparison.Ordinal))
            {
                scanitemUUID = targetSetUUID;
            }

            // A record that may not be deleted raises an exception here, whereas the batch path
            // below just skips it.
            bool canDel = RMCBLLFactory.Get_EditorOperations_SingleInstance().CanDeleteOneRecord(RecSet, scanitemUUID);
            if (canDel)
            {
                DoModifyBlValue(
                    () =>
                    {
                        ToAvailableList(item, scanitemUUID);
                    },
                    false);
            }
            else
            {
                throw new Exception(string.Format(CultureInfo.CurrentCulture, "Can not remove Set UUID[{0}]", scanitemUUID));
            }
        }

        /// <summary>
        /// All items are removed inside one DoModifyBlValue call.
        /// </summary>
        public override void MoveItemsToAvailableList(IList<ListFieldItem> items)
        {
            DoModifyBlValue(() => { MoveItemsToAvailables(items); }, false);
        }

        public override void MoveItemsToAvailableListWithoutRefresh(IList<ListFieldItem> items)
        {
            MoveItemsToAvailables(items);
        }

        /// <summary>
        /// Unlike the single-item path, this has no targetSetUUID fallback. Items whose record may
        /// not be deleted are skipped without an error.
        /// </summary>
        private void MoveItemsToAvailables(IList<ListFieldItem> items)
        {
            foreach (ListFieldItem item in items)
            {
                string scanitemUUID = GetSetUUIDByCombinedUUID(item.BLStrValue);
                bool canDel = RMCBLLFactory.Get_EditorOperations_SingleInstance().CanDeleteOneRecord(RecSet, scanitemUUID);
                if (canDel)
                {
                    ToAvailableList(item, scanitemUUID);
                }
            }
        }

        /// <summary>
        /// Generate a combined UUID that contains the master record UUID and the slave record UUID.
        /// Combined UUID is created to describe a member record in a Multi-Select List control
        /// whose content is referring 3check relation data for routing record.
        /// </summary>
        protected string GenerateCombinedUUID(string masterUUID, string slaveUUID)
        {
            // This is plain concatenation, so "A" and "B" give "A", the separator, then "B". The
            // same method joins type pairs and the field-name cache key.
            return masterUUID + KSeparator + slaveUUID;
        }

        /// <summary>
        /// Parsing the combined UUID, return the master record UUID and slave record UUID.
        /// If input combined UUID is valid and can be successfully parsed, return true, otherwise return false.
        /// </summary>
        protected bool ParseCombinedUUID(string combinedUUID, out string masterUUID, out string slaveUUID)
        {
            bool isSuccessful = false;

            masterUUID = string.Empty;
            slaveUUID = string.Empty;

            if (string.IsNullOrEmpty(combinedUUID))
            {
                return isSuccessful;
            }

            // The separator is matched as a whole string, and empty parts are dropped. For
            // example, "A"+separator+"B" gives two parts and succeeds, while a bare GUID or
            // "A"+separator gives one part and fails.
            string[] cuuids = combinedUUID.Split(new[] { KSeparator }, StringSplitOptions.RemoveEmptyEntries);
            if (null != cuuids && 2 == cuuids.Length)
            {
                masterUUID = cuuids[0];
                slaveUUID = cuuids[1];

                isSuccessful = true;
            }

            return isSuccessful;
        }

        /// <summary>
        /// This reverse lookup scans the map linearly and returns the key of the first entry whose
        /// member UUID matches. It returns an empty string when the input is null, empty or not
        /// found.
        /// </summary>
        protected string GetCombinedUUIDBySetUUID(string setUUID)
        {
            string combinedUUID = string.Empty;
            if (string.IsNullOrEmpty(setUUID))
            {
                return combinedUUID;
            }

            foreach (var v in _combinedUUIDlToSetUUIDMapList)
            {
                if (v.Value == setUUID)
                {
                    combinedUUID = v.Key;
                    break;
                }
            }

            return combinedUUID;
        }

        /// <summary>
        /// The input comes back unchanged when it has no map entry, and callers compare the result
        /// with the input to detect that. The argument must not be null, because
        /// Dictionary.ContainsKey rejects null keys.
        /// </summary>
        protected string GetSetUUIDByCombinedUUID(string combinedUUID)
        {
            string setUUID = combinedUUID;

            if (_combinedUUIDlToSetUUIDMapList.ContainsKey(combinedUUID))
            {
                setUUID = _combinedUUIDlToSetUUIDMapList[combinedUUID];
            }

            return setUUID;
        }

        private void ToSelectedList(ListFieldItem item)
        {
            // The member record is created before its fields are filled, and nothing happens when
            // the editor returns null.
            IRecord targetRecord = RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(RecSet);
            if (null != targetRecord)
            {
                // Both reference fields must exist on the new record, or a parameter error is
                // thrown.
                IField masterRefField = targetRecord.GetField(_masterRefFieldName);
                IField slaveRefField = targetRecord.GetField(_slaveRefFieldName);
                if (null != masterRefField && null != slaveRefField)
                {
                    string masterUUID = string.Empty;
                    string slaveUUID = string.Empty;
                    // Only an entry whose key parses into master and slave UUIDs gets its
                    // references written, mapped and moved. Others are left without a map entry.
                    if (this.ParseCombinedUUID(item.BLStrValue, out masterUUID, out slaveUUID))
                    {
                        if (this.isTeleport)
                        {
                            string masterType = string.Empty;
                            string slaveType = string.Empty;
                            if (this.ParseCombinedUUID(item.BLStrFieldType, out masterType, out slaveType))
                            {
                                // Set the refer before the UUID since the UUID validation is depend the refer
                                if (ConfigSpecialOperation.IsReferPool(RecSet, _slaveRefFieldName))
                                {
                                    (masterRefField as IRefField).ForceSetValue(masterType, masterUUID);
                                    (slaveRefField as IRefField).ForceSetValue(slaveType, slaveUUID);
                                }
                                else
                                {
                                    (masterRefField as IRefField).Value = masterUUID;
                                    (slaveRefField as IRefField).Value = slaveUUID;
                                }
                            }
                        }
                        else
                        {
                            (masterRefField as IRefField).Value = masterUUID;
                            (slaveRefField as IRefField).Value = slaveUUID;
                        }

                        // Filling the combined UUID map.
                        _combinedUUIDlToSetUUIDMapList.Add(item.BLStrValue, targetRecord.UUID);
                        // The map entry is added before the base move so that a later move back
                        // can find this member record to delete.
                        base.MoveOneItemToSelectedList(item);
                    }
                }
                else
                {
                    throw new LegacyCommonException(CommonErrorCode.ParameterError, "masterRefField slavelRefField");
                }
            }
        }

        /// <summary>
        /// The member record is removed first, and a failed removal throws. After that the key
        /// leaves the map.
        /// </summary>
        private void ToAvailableList(ListFieldItem item, string scanitemUUID)
        {
            if (ConfigEditorUtility.RemoveSet(RecSet, scanitemUUID))
            {
                _combinedUUIDlToSetUUIDMapList.Remove(item.BLStrValue);

                bool isAddBackAllowed = false;

                // Dirty entries, such as placeholders and teleport-only slaves in config mode, are
                // never offered again, and they just leave the selected list.
                if (!item.IsDirty)
                {
                    bool isGetCombinedUUIDParsedSuccess = ParseCombinedUUID(item.BLStrValue, out string _, out string slaveUUID);
                    bool isGetCombinedTypeParsedSuccess = ParseCombinedUUID(item.BLStrFieldType, out string _, out string slaveType);

                    if (TelePortMode)
                    {
                        // The slave part of the key must be GUID text here, or the Guid
                        // constructor throws.
                        isAddBackAllowed = ConfigSpecialOperation.CanAddReferenceInTeleport(RecSet, _slaveRefFieldName, new Guid(slaveUUID));
                    }
                    else
                    {
                        // In config mode the children are re-read and sorted after RemoveSet, and
                        // only a slave that exists and is valid is checked.
                        IRecord slaveRecord = ConfigModelBuilder.GetRecordByUuidInConfig(RecSet.Document, slaveType, slaveUUID);
                        INode[] sortedChildren = RecSet.Children;
                        Array.Sort(sortedChildren, new NodeSortComparer(_slaveRefFieldName));

                        if (null != slaveRecord && slaveRecord.UIValid)
                        {
                            isAddBackAllowed = ConfigSpecialOperation.CanAddReferenceInConfig(RecSet, _slaveRefFieldName, slaveRecord, sortedChildren);
                        }
                    }
                }

                if (!item.IsDirty && isAddBackAllowed)
                {
                    base.MoveOneItemToAvailableList(item);
                    return;
                }
                else
                {
                    // An entry that may not return to the available list is only removed from the
                    // selected list.
                    if (SelectedItems.Contains(item))
                    {
                        SelectedItems.Remove(item);
                        return;
                    }
                }
            }
            else
            {
                throw new Exception(string.Format(CultureInfo.CurrentCulture, "Remove SET failed UUID[{0}]", scanitemUUID));
            }
        }

        #region 加载可用项，将所有尚未在列表中的项加载到列表。

        /// <summary>
        /// Used for teleport controls whose slave field refers to a pool. For each master set
        /// summary that has an ID, the slave set summaries under that master are fetched. Pairs
        /// already present are skipped, and each pair that CanAddReferenceInTeleport allows is
        /// added.
        /// </summary>
        private void UpdateAvailableListInSetMode()
        {
            //Clear available list before any operation
            ClearAvailableItems();

            MemberItems.Refresh(RecSet);

            IList<string> masterRefSetAviTypeList = ConfigEditorService.GetRefSetAviTypeList(RecSet, _masterRefFieldName);
            IList<string> slaveRefSetAviTypeList = ConfigEditorService.GetRefSetAviTypeList(RecSet, _slaveRefFieldName);
            ObservableCollection<Set> masterRefSetAviTypeSets = ConfigEditorService.GetSetSummaries(masterRefSetAviTypeList.ToList());

            // The Select is deferred, so the slave summaries for each master are fetched while the
            // foreach below runs.
            var evaluateMasterRefSetAviTypeSets = masterRefSetAviTypeSets
                .Select(masterRefSet =>
                {
                    if (masterRefSet.ID is not null)
                    {
                        var masterRefSetUuidStr = masterRefSet.ID.ToString();
                        var masterRefSetUuid = masterRefSet.ID.Value;
                        var slaveRefSetAviTypeSets = ConfigEditorService.GetSetSummaries(masterRefSetUuid, slaveRefSetAviTypeList.ToList());

                        return new { masterRefSetUuidStr, masterRefSetUuid, masterRefSet, slaveRefSetAviTypeSets };
                    }

                    return null;
                })
                .Where(t => t is not null);
            foreach (var masterRefItem in evaluateMasterRefSetAviTypeSets)
            {
                var slaveRefSetAviTypeSets = masterRefItem.slaveRefSetAviTypeSets;
                foreach (Set slaveRefSet in slaveRefSetAviTypeSets)
                {
                    if (MemberItems.IsItemExist(masterRefItem.masterRefSetUuidStr, slaveRefSet.ID.ToString()))
                    {
                        continue;
                    }

                    if (ConfigSpecialOperation.CanAddReferenceInTeleport(RecSet, _slaveRefFieldName, slaveRefSet.ID.Value))
                    {
                        // In this mode the type pair is built from the SetType values, and the
                        // entry is marked valid, visible, applicable and not dirty.
                        string combinedType = GenerateCombinedUUID(masterRefItem.masterRefSet.SetType, slaveRefSet.SetType);
                        string combinedUUID = GenerateCombinedUUID(masterRefItem.masterRefSet.ID.ToString(), slaveRefSet.ID.ToString());
                        var availItem = new ListFieldItem(ConfigEditorUtility.GetDisplayName(slaveRefSet, _displayReferFieldChain), combinedUUID, true, true, true, false, combinedType) { };
                        AddOneItemIntoAvailableList(availItem);
                    }
                }
            }
        }

        /// <summary>
        /// In config mode, every child record of every slave record set returned by the candidates
        /// becomes a possible available entry.
        /// </summary>
        private void UpdateAvailableListInConfigMode(INode[] sortedChildren)
        {
            //Clear available list before any operation
            ClearAvailableItems();

            MemberItems.Refresh(RecSet);

            MemberReferredRecordCandidates.Refresh(RecSet);

            foreach ((IRecord masterRecord, IRecSet slaveRecSet) in MemberReferredRecordCandidates.EnumerateReferredRecords())
            {
                foreach (IRecord slaveRecord in slaveRecSet.ChildRecords)
                {
                    UpdateAvailableListPerSlaveRecord(masterRecord, slaveRecSet, slaveRecord, sortedChildren);
                }
            }
        }

        /// <summary>
        /// A slave record is offered only when its pair is not already a member, the record is
        /// valid and the reference may be added among the sorted children.
        /// </summary>
        private void UpdateAvailableListPerSlaveRecord(IRecord masterRecord, IRecSet slaveRecSet, IRecord slaveRecord, INode[] sortedChildren)
        {
            if (!MemberItems.IsItemExist(masterRecord.UUID, slaveRecord.UUID))
            {
                //And valid
                if (slaveRecord.UIValid)
                {
                    if (ConfigSpecialOperation.CanAddReferenceInConfig(RecSet, _slaveRefFieldName, slaveRecord, sortedChildren))
                    {
                        // In this mode the type pair is built from the record set names. This is
                        // the form ParseCombinedUUID later splits for GetRecordByUuidInConfig.
                        string combinedType = GenerateCombinedUUID(masterRecord.RecSet.Name, slaveRecSet.Name);
                        string combinedUUID = GenerateCombinedUUID(masterRecord.UUID, slaveRecord.UUID);
                        ListFieldItem availItem = new ListFieldItem(ConfigEditorUtility.GetDisplayName(slaveRecord, _displayReferFieldChain), combinedUUID, slaveRecord.UIValid, slaveRecord.UIVisible, slaveRecord.Applicable, false, combinedType);
                        AddOneItemIntoAvailableList(availItem);
                    }
                }
            }
        }
        #endregion 加载可用项，将所有尚未在列表中的项加载到列表。
    }
}
