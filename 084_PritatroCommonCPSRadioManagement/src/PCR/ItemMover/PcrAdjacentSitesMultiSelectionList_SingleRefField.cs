/*
 * Multi-selection list in which each child record of a record set holds one reference field, and
 * each child appears in the selected list as the set or record its field points at. InitItems
 * clears the map from referred UUIDs to child UUIDs, fills the selected list, then fills the
 * available list from the same sorted children, and then refreshes the buttons. ToSelectedList
 * adds a new child record to the set and points its field at the chosen item.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.ItemMover;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.Util;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.ItemMover
{
    public class PcrAdjacentSitesMultiSelectionList_SingleRefField : MultiSelectionList_SingleRefField
    {
        public PcrAdjacentSitesMultiSelectionList_SingleRefField(IRecSet recSetNode, bool isTeleport, string refFieldName) : base(recSetNode, isTeleport, refFieldName) { }

        protected override void SetRecordsToSelectedList(ref INode[] sortedChildren)
        {
            ClearSelectedItems();

            var referredRecSetTypes = ConfigEditorService.GetRefSetAviTypeList(RecSet, _refFieldName);
            Array.Sort(sortedChildren, new NodeSortComparer(_refFieldName));
            foreach (INode node in RecSet.Children)
            {
                IRefField refField = node.GetField(_refFieldName) as IRefField;

                // An empty CurReferSetType falls back to the first available type, so
                // AvaiRefSetTypeLst needs at least one entry.
                string curReferSetType = String.IsNullOrEmpty(refField.CurReferSetType) ? refField.AvaiRefSetTypeLst[0] : refField.CurReferSetType;
                string setName = string.Empty;
                string setUUID = string.Empty;
                string setTypeName = string.Empty;
                bool isProxySet;
                if (refField.Value.IsUnqiueRecordIdentifier())
                {
                    // Lookup order is a record in this document, then a teleport set loaded
                    // without its fields, then a placeholder.
                    IRecord refredRecord = ConfigModelBuilder.GetRecordByUuidInConfig(this.RecSet.Document, curReferSetType, refField.Value);
                    if (refredRecord == null)
                    {
                        UIModels.Set refredSet = this.ConfigEditorService.LoadTeleportSetWithoutFieldsBuilding(refField.Value);
                        if (refredSet == null)
                        {
                            // When nothing is found, the entry becomes an NA placeholder flagged
                            // as a proxy, with a fresh random GUID so its key never collides with
                            // another entry's.
                            setName = Resources.NA;
                            setUUID = Guid.NewGuid().ToString("D");
                            setTypeName = curReferSetType;
                            isProxySet = true;
                        }
                        else
                        {
                            setName = refredSet.GetDisplayName();
                            setUUID = refredSet.ID.ToString();
                            setTypeName = refredSet.SetType;
                            // A loaded set counts as a proxy only outside teleport mode.
                            isProxySet = !this.isTeleport;
                        }
                    }
                    else
                    {
                        setName = refredRecord.GetDisplayName();
                        setUUID = refredRecord.UUID;
                        setTypeName = refredRecord.RecSet.Name;
                        isProxySet = false;

                        ConfigSpecialOperation.CanAddReferenceInConfig(RecSet, _refFieldName, refredRecord, sortedChildren);
                    }
                }
                else
                {
                    // A value that is not a record identifier gets the same placeholder, with an
                    // empty type name.
                    setName = Resources.NA;
                    setUUID = Guid.NewGuid().ToString("D");
                    setTypeName = "";
                    isProxySet = true;
                }
                // A later child pointing at an already listed UUID is shown as a placeholder
                // instead: two children referring to record X give one X entry and one NA entry.
                // The fresh GUID keeps the map key added below unique.
                if (this._referredSetUUIDlToEmbeddedSetUUIDMapList.ContainsKey(setUUID))
                {
                    setName = Resources.NA;
                    setUUID = Guid.NewGuid().ToString("D");
                    setTypeName = "";
                    isProxySet = true;
                }
                // Validity, visibility and applicability each require the flag on both the child
                // node and its reference field.
                var item = new UIModels.ListFieldItem(setName, setUUID, node.UIValid && refField.UIValid, node.UIVisible && refField.UIVisible,
                                                                   node.Applicable && refField.Applicable, isProxySet, setTypeName, false);
                item.Node = refField;
                AddOneItemIntoSelectedList(item);

                // Maps the listed UUID to the UUID of the child record that holds the reference.
                _referredSetUUIDlToEmbeddedSetUUIDMapList.Add(item.BLStrValue, (node as IRecord).UUID);


            }

        }
        protected override void InitItems(bool isRefreshSelectedListOnly)
        {
            isLoadingEvent = true;

            if (!Node.UIVisible)
            {
                return;
            }
            // The map is cleared before rebuilding, so duplicate detection sees only this pass.
            if (_referredSetUUIDlToEmbeddedSetUUIDMapList.Any())
            {
                _referredSetUUIDlToEmbeddedSetUUIDMapList.Clear();
            }
            var sortedChildren = RecSet.Children;
            SetRecordsToSelectedList(ref sortedChildren);
            SetSetsToAvailableList(isRefreshSelectedListOnly, ref sortedChildren);
            RefreshAllButton();

            isLoadingEvent = false;

            if (_isInitializeSet)
            {
                _isInitializeSet = false;
            }
        }
        protected override void ToSelectedList(ListFieldItem item)
        {
            // Nothing happens when AddOneRecord returns no record; a new record without the field
            // throws.
            if (RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(RecSet) is IRecord record)
            {
                if (record.GetField(_refFieldName) is IField field)
                {
                    UpdateUUIDToNewSet(field as IRefField, item);
                    MoveItemToSelectedList(item, record);
                }
                else throw new LegacyCommonException(CommonErrorCode.NullArgumentOfMethodParameter, "refField");
            }
        }
        /// <summary>
        /// First force-sets the field to the item's BLStrFieldType with Guid.Empty, then writes the
        /// item's UUID: through ForceSetValue when teleporting into a pool reference, and through
        /// the Value setter otherwise.
        /// </summary>
        protected void UpdateUUIDToNewSet(IRefField refField, ListFieldItem item)
        {
            refField.ForceSetValue(item.BLStrFieldType, Guid.Empty.ToString());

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
    }
}
