/*
 * Presents the records of a record set as a two-list picker, where each value of one named list
 * field is either available or selected. Choosing a value adds a record holding that value through
 * the editor operations, and removing a value deletes its record. The selected list is rebuilt
 * from the record set in record order, and the available list shows the field's allowed values
 * that no record holds yet. Records are matched to list items only by comparing the list field's
 * value.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using RMCBLL;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class MultiSelectionList_ListField : MultiSelectionListEdit
    {
        /// <summary>
        /// Starts empty, and nothing in this class adds entries to it.
        /// </summary>
        protected override Dictionary<string, string> _referredSetUuidlToSetUuidMap { get; } = 
            new Dictionary<string, string>();
        private string listFieldName;
        #region Properties
        IEnumerable<string> availableItems;
        public IEnumerable<string> AvailableItems
        {
            get
            {
                return availableItems;
            }
            set
            {
                if (value != availableItems)
                {
                    availableItems = value;
                }
            }
        }
        public string ListFieldName
        {
            get
            {
                return listFieldName;
            }
            set
            {
                if (value != listFieldName)
                {
                    listFieldName = value;
                }
            }
        }
        #endregion
        public MultiSelectionList_ListField(IRecSet recSetNode, bool isTeleport, string listFieldName)
            : base(recSetNode, isTeleport)
        {
            this.listFieldName = listFieldName;
            // The allowed values are read once, here, as the keys of the field's value list sorted
            // by key, so later reads use this snapshot unless AvailableItems is set.
            availableItems = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetListFieldLov(recSetNode, listFieldName).OrderBy(rc => rc.Key).Select(rc => rc.Key).ToList();
        }
        /// <summary>
        /// Both lists are rebuilt whatever isRefreshSelectedListOnly holds. The selected list is
        /// rebuilt first among the two only after the available one, which depends on the record
        /// set and not on the UI list.
        /// </summary>
        protected override void InitItems(bool isRefreshSelectedListOnly)
        {
            RefreshAvailableList();
            RefreshSelectedList();
            RefreshAllButton();
        }
        private void RefreshAvailableList()
        {
            ClearAvailableItems();

            foreach (string item in availableItems)
            {
                string itemDis = PacResourceFactory.Instance().GetStringByResourceID(item, null);
                // Available entries are always marked valid, visible and applicable; display text
                // comes from a resource lookup keyed by the raw value.
                ListFieldItem tmpItem = new ListFieldItem(itemDis, item, true, true, true, false, "", false);
                // A value already held by some record is skipped. For example, with allowed values
                // A, B and C and one record holding B, only A and C appear.
                if (!IsItemAdded(item))
                {
                    AddOneItemIntoAvailableList(tmpItem);
                }
            }
        }
        private void RefreshSelectedList()
        {
            ClearSelectedItems();
            
            // Walks the record set in its own order, so the UI order follows record order and the
            // flags come from each record's list field.
            foreach (IRecord item in RecSet)
            {
                string itemDis = PacResourceFactory.Instance().GetStringByResourceID(((item[listFieldName] as IListField).Value), null);
                ListFieldItem tmpItem = new ListFieldItem(
                    itemDis,
                    (item[listFieldName] as IListField).Value,
                    (item[listFieldName] as IListField).UIValid, 
                    (item[listFieldName] as IListField).UIVisible,
                    (item[listFieldName] as IListField).Applicable,
                    false, "", false);

                AddOneItemIntoSelectedList(tmpItem);
            }
        }
        protected override bool CanMoveItemToSelectedList(ListFieldItem item)
        {
            return RMCBLLFactory.Get_EditorOperations_SingleInstance().CanAddOneRecord(RecSet);
        }
        protected override void MoveOneItemToSelectedList(ListFieldItem item)
        {
            // The WithoutRefresh variants run the same step without the DoModifyBlValue wrapper.
            DoModifyBlValue(() => MoveOneItemToSelecteds(item), false);
        }
        protected override void MoveOneItemToSelectedListWithoutRefresh(ListFieldItem item)
        {
            MoveOneItemToSelecteds(item);
        }
        void MoveOneItemToSelecteds(ListFieldItem item)
        {
            ToSelectedList(item);
        }

        public override void MoveItemsToSelectedList(IList<ListFieldItem> items)
        {
            DoModifyBlValue(() =>
            {
                foreach (var item in items)
                {
                    // The check runs again for each item after earlier additions. Once
                    // CanAddOneRecord turns false, the remaining items are skipped without notice.
                    if (CanMoveItemToSelectedList(item))
                    {
                        ToSelectedList(item);
                    }
                }
            }, false);
        }
        
        protected override bool CanMoveItemToAvailableList(ListFieldItem item)
        {
             // Finds the record by value, so the delete check applies to the first record whose
             // list field matches.
             IRecord record = GetRecord(item.BLStrValue);

             return RMCBLLFactory.Get_EditorOperations_SingleInstance().CanDeleteOneRecord(RecSet, record.UUID);
        }
        protected override void MoveOneItemToAvailableList(ListFieldItem item, string targetSetUUID = null)
        {
            DoModifyBlValue(() => ToAvailableList(item), false);
        }
        public override void MoveItemsToAvailableList(IList<ListFieldItem> items)
        {
            DoModifyBlValue(() => MoveItemsToAvailables(items), false);
        }
        public override   void MoveItemsToAvailableListWithoutRefresh(IList<ListFieldItem> items)
        {
            MoveItemsToAvailables(items);
        }
        void MoveItemsToAvailables(IList<ListFieldItem> items)
        {
            foreach (var item in items)
            {
                if (CanMoveItemToAvailableList(item))
                {
                    ToAvailableList(item);
                }
            }
        }
         protected override bool CanExecuteMoveItemUp()
        {
            // Moving up needs exactly one highlighted item that is not the first selected entry.
            // With selected entries A, B and C, highlighting A gives false and highlighting B
            // gives true.
            if ((this.SelectedListBoxSelctedItems.Count != 1) ||
                (this.SelectedListBoxSelctedItems.Count == 1 && this.SelectedListBoxSelctedItems[0].Name ==
                this.SelectedItems[0].Name))
            {
                return false;
            }
            return true;
        }

        protected override void ExecuteMoveItemUp()
        {
            // The index is saved before the rebuild because RefreshSelectedList clears and refills
            // the list. It is then set one lower so the highlight follows the moved record, for
            // example from 2 to 1.
            int selectedIndex = this.SelectedIndex;
            IRecord selectedRecord = GetRecord(this.SelectedListBoxSelctedItems[0].BLStrValue);
            this.RecSet.MoveRecord(selectedRecord.RecNum, -1);
            RefreshSelectedList();
            this.SelectedIndex = selectedIndex - 1;
        }

        protected override bool CanExecuteMoveItemDown()
        {
            // Same rule as moving up, but the blocked entry is the last selected one.
            if ((this.SelectedListBoxSelctedItems.Count != 1) ||
                (this.SelectedListBoxSelctedItems.Count == 1 && this.SelectedListBoxSelctedItems[0].Name ==
                this.SelectedItems[this.SelectedItems.Count - 1].Name))
            {
                return false;
            }
            return true;
        }

        protected override void ExecuteMoveItemDown()
        {
            int selectedIndex = this.SelectedIndex;
            IRecord selectedRecord = GetRecord(this.SelectedListBoxSelctedItems[0].BLStrValue);
            this.RecSet.MoveRecord(selectedRecord.RecNum, +1);
            RefreshSelectedList();
            // Mirrors ExecuteMoveItemUp with an offset of +1, so a highlight at index 1 ends at 2.
            this.SelectedIndex = selectedIndex + 1;
        }
        #region Private Functions
        private void ToSelectedList(ListFieldItem item)
        {
            // The record is created and given the item's value before the base class moves the UI
            // item. This keeps GetRecord and IsItemAdded able to find the value afterwards.
            IRecord record = RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(RecSet);
            (record[listFieldName] as IListField).Value = item.BLStrValue;
            base.MoveOneItemToSelectedList(item);
        }
        private void ToAvailableList(ListFieldItem item)
        {
            // The record is looked up by value and deleted by UUID, then the base class moves the
            // UI item back to the available list.
            IRecord record = GetRecord(item.BLStrValue);
            RMCBLLFactory.Get_EditorOperations_SingleInstance().DeleteOneRecord(RecSet, record.UUID);
            base.MoveOneItemToAvailableList(item);
        }

        private bool IsItemAdded(string itemBlValue)
        {
            IRecord record = GetRecord(itemBlValue);

            return (record != null);
        }

        /// <summary>
        /// Does a linear scan that returns the first record whose list field equals the value, or
        /// null when none matches. Duplicate values therefore resolve to the earliest record.
        /// </summary>
        private IRecord GetRecord(string itemBlValue)
        {
            foreach (IRecord record in RecSet)
            {
                if ((record[listFieldName] as IListField).Value == itemBlValue)
                {
                    return record;
                }
            }
            return null;
        }
        #endregion

    }
}
