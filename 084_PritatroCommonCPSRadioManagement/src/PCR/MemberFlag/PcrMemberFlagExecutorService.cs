/*
 * Gives the flag handlers lookups over the record set and multi-selection list: BL field nodes by
 * name, set UUIDs versus referred set UUIDs, list items by name or value, and restoring the
 * selection. String matches are ordinal and take the first hit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.Fields.Interface;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag
{
    internal class PcrMemberFlagExecutorService : IPcrMemberFlagExecutorService
    {
        public IInteraction Interaction { get; }
        public IRecSet RecordSet { get; }
        public IMultiSelectionList MultiSelectionList { get; }


        public IList<ListFieldItem> MemberItems
        {
            // Null when no multi-selection list was supplied.
            get { return MultiSelectionList?.SelectedItems; }
        }

        public PcrMemberFlagExecutorService(
            IRecSet recordSet, 
            IMultiSelectionList multiSelectionList, 
            IInteraction interaction = null)
        {
            RecordSet = recordSet;
            MultiSelectionList = multiSelectionList;
            Interaction = interaction ?? InteractionFactory.GetInstance();
        }

        public INode GetBlField(string fieldName)
        {
            // Searches the children of the record set's parent; an empty name or a null record set
            // gives null.
            return string.IsNullOrEmpty(fieldName)
                ? null
                : RecordSet?.Parent.Children.FirstOrDefault(
                    node => fieldName.Equals(node.Name, StringComparison.Ordinal));
        }

        public string GetReferredSetUuidBySetUuid(string setUuid)
        {
            // Reverse lookup: scans the map for the first entry whose value equals setUuid and
            // returns its key. This gives null when the map is missing or nothing matches, but an
            // empty string for an empty input.
            return string.IsNullOrEmpty(setUuid)
                ? string.Empty
                : MultiSelectionList.ReferredSetUuidlToSetUuidMap
                    ?.FirstOrDefault(item => setUuid.Equals(item.Value, StringComparison.Ordinal)).Key;
        }

        public string GetSetUuidByReferredSetUuid(string referredSetUuid)
        {
            string setUuid = string.Empty;
            // Forward lookup by key; when the map is missing or lacks the key, the input itself is
            // returned, so an unmapped "x" comes back as "x".
            if (MultiSelectionList.ReferredSetUuidlToSetUuidMap == null ||
                    !MultiSelectionList.ReferredSetUuidlToSetUuidMap.TryGetValue(referredSetUuid, out setUuid))
            {
               return referredSetUuid;
            }
            return setUuid;
        }

        public ListFieldItem GetFieldItemByName(string name, out bool isMember)
        {
            isMember = false;

            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            // Available items are searched first; only a name not found there is looked up among
            // the selected items, and isMember is true only for a hit in that second search.
            ListFieldItem item = MultiSelectionList.Items?.FirstOrDefault(
                x => string.Equals(x.Name, name, StringComparison.Ordinal));

            if (item == null)
            {
                item = MultiSelectionList.SelectedItems?.FirstOrDefault(
                    x => string.Equals(x.Name, name, StringComparison.Ordinal));

                isMember = item != null;
            }

            return item;
        }

        public ListFieldItem GetFieldItemByReferredSetUuid(string referredSetUuid)
        {
            if (!string.IsNullOrEmpty(referredSetUuid))
            {
                // Matches the referred set UUID against each selected item's BLStrValue.
                return MultiSelectionList.SelectedItems?.FirstOrDefault(
                    x => referredSetUuid.Equals(x.BLStrValue, StringComparison.Ordinal));
            }
            return null;
        }
        
        public void SelectTheLastSelectedItem(ListFieldItem lastSelectedItem)
        {
            if (lastSelectedItem != null)
            {
                // A remembered item is re-added only when nothing is selected, and with no
                // remembered item an existing selection is cleared; otherwise the selection is
                // left alone.
                if (MultiSelectionList.SelectedMembersCount == 0)
                {
                    MultiSelectionList.SelectedListBoxSelctedItems.Add(lastSelectedItem);
                }
            }
            else
            {
                if (MultiSelectionList.SelectedMembersCount != 0)
                {
                    MultiSelectionList.SelectedListBoxSelctedItems.Clear();
                }
            }
        }
    }
}
