/*
 * Keeps a reference field's list of selectable records in step with its reference value, in both
 * directions. Init and UpdateItemsProperty both go through UpdateSelectedItem, which rebuilds
 * Items and then finds the item that matches RefField's current value. RefreshRecordChoice does
 * the rebuild: BuildPrependListChoice runs first, then the available record items are appended,
 * taken from a per-changeset cache when FullName is set. Selecting works the other way: the
 * SelectedItem setter runs SetSelectedItem inside DoModifyBlValue, and OnSelectItemChanged writes
 * the new index back into RefField.Value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using BL.Utility;
using Microsoft.Practices.Prism;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class DynamicNormalRefField : RefFieldBase
    {
        public DynamicNormalRefField(IRefField refField)
            : base(refField)
        {
        }

        /// <summary>
        /// The getter returns the cached selectItem instead of looking it up again; the setter acts
        /// only on a real change and makes it inside DoModifyBlValue.
        /// </summary>
        protected override ListFieldItem SelectedItem
        {
            get
            {
                Items.ToString();
                return selectItem;
            }
            set
            {
                if (NeedSetSelectedItem(value))
                {
                    DoModifyBlValue(() => SetSelectedItem(value));
                }
            }
        }

        /// <summary>
        /// A null item, or the item that is already selected, never counts as a change.
        /// </summary>
        protected override bool NeedSetSelectedItem(ListFieldItem value)
        {
            return value != null && selectItem != value;
        }

        /// <summary>
        /// The check is repeated here because SetSelectedItem can also be called directly.
        /// selectItem is stored before OnSelectItemChanged so that the index it writes back to
        /// RefField is the new one.
        /// </summary>
        protected override bool SetSelectedItem(ListFieldItem value)
        {
            if (NeedSetSelectedItem(value))
            {
                selectItem = value;
                OnSelectItemChanged();
                if (!IsLoading)
                {
                    RaisePropertyChanged("SelectedItem");
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The index space puts the prepend keys first and the items after them. With 2 prepend
        /// keys, index 1 writes PrependKeys[1] and index 3 writes Items[3].BLStrValue. An index of
        /// -1, or one at or past Items.Count, leaves RefField.Value unchanged.
        /// </summary>
        protected void SetRefFieldIndex(IRefField refField, int value)
        {
            if(value == -1)
            {
                return;
            }
            if (value < refField.PrependKeys.Count)
            {
                refField.Value = refField.PrependKeys[value];
            }
            else if(value < Items.Count)
            {
                refField.Value = Items[value].BLStrValue;
            }
        }

        protected void RefreshRecordChoice()
        {
            // The available items are built before Items is cleared. The list ends up holding the
            // prepend choices first and then these records.
            List<ListFieldItem> allAvaiableItems = CreateListOfAvaiableItems();
            if (Items.Any())
            {
                Items.Clear();
            }
            BuildPrependListChoice();
            Items.AddRange(allAvaiableItems);
        }

        private bool IsRefreshNeeded(List<ListFieldItem> allAvaiableItems)
        {
            var reassignCurrentPrependValue = !Items.Any() && (allAvaiableItems.Any() || RefField.PrependKeyValueList.Any());
            if (reassignCurrentPrependValue)
            {
                return true;
            }
            var reassignCurrentNonPrependValue = Items.Count - RefField.PrependKeyValueList.Count != allAvaiableItems.Count;
            if (reassignCurrentNonPrependValue)
            {
                return true;
            }
            HashSet<string> allAvailableItemsHashed = new HashSet<string>();
            foreach (var item in allAvaiableItems)
            {
                allAvailableItemsHashed.Add(item.UniqueNameForRefresh);
            }

            var nonPreExistingItems = Items.Where(item => !RefField.UniquePrependKeys.Contains(item.BLStrValue));
            var reassignCurrentNonPrependValueName = nonPreExistingItems.Any(item => !allAvailableItemsHashed.Contains(item.UniqueNameForRefresh));
            return reassignCurrentNonPrependValueName;
        }


        /// <summary>
        /// If the field already refers to this set, nothing happens. If no item carries the set ID,
        /// IndexOf(null) gives -1, which is the no-selection index.
        /// </summary>
        public override void SelectSet(Set set)
        {
            if (RefField.Value == set.ID.ToString())
            {
                return;
            }
            var allItems = Items;
            var matchingItem = allItems.FirstOrDefault(el => el.BLStrValue == set.ID.ToString());
            SelectedIndex = Items.IndexOf(matchingItem);
        }

        protected override void UpdateItemsProperty()
        {
            UpdateSelectedItem();
        }

        protected override void Init()
        {
            UpdateSelectedItem();
        }

        protected override void OnSelectItemChanged()
        {
            SetRefFieldIndex(RefField, GetCurrentSelecteItemIndex());
        }

        /// <summary>
        /// A null record or an empty display name both give ConfigEditorConst.SetMiss.
        /// </summary>
        protected override string BuildSetValueStr(IRecord originalRecord)
        {
            if (originalRecord == null)
            {
                return ConfigEditorConst.SetMiss;
            }

            string fieldTextValue = originalRecord.GetDisplayNameSimplified();
            if (!String.IsNullOrEmpty(fieldTextValue))
            {
                return fieldTextValue;
            }
            return ConfigEditorConst.SetMiss;
        }

        /// <summary>
        /// Does the same for a summary, taking its display text from the UI model built from it.
        /// </summary>
        protected override string BuildSetValueStr(RecordSummary setSummary)
        {
            if (setSummary == null)
            {
                return ConfigEditorConst.SetMiss;
            }
            string fieldTextValue = setSummary.ToUiModel().GetDisplayName(null);
            if (!String.IsNullOrEmpty(fieldTextValue))
            {
                return fieldTextValue;
            }
            return ConfigEditorConst.SetMiss;
        }

        /// <summary>
        /// Without a FullName the list is built fresh each time. Otherwise the cache is keyed by
        /// DocumentChangeset and FullName, and GetAvaiableItems is passed to it as the builder.
        /// </summary>
        protected List<ListFieldItem> CreateListOfAvaiableItems()
        {
            if (String.IsNullOrEmpty(FullName))
            {
                return GetAvaiableItems();
            }

            return DynamicNormalRefFieldCache.CreateListOfAvaiableItems(DocumentChangeset, FullName, GetAvaiableItems);

        }

        protected List<ListFieldItem> GetAvaiableItems()
        {
            return RefField.AllUISelectableRecords.Select(BuildRecordChoice).ToList();
        }

        /// <summary>
        /// Once the list is rebuilt, the selection is chosen in this order. A prepend value uses
        /// its prepend index. A selected record is matched by UUID, which gives null if it is not
        /// listed. An unavailable current record puts the previous item back at the end of the list
        /// so it still shows. Any other case clears the selection.
        /// </summary>
        private void UpdateSelectedItem()
        {
            RefreshRecordChoice();
            if (RefField.IsCurValuePrependValue && Items.Any())
            {
                selectItem = Items[GetPrependValueIndex(RefField)];
            }
            else if (RefField.SelRecord != null && Items.Any())
            {
                var recordChoice = BuildRecordChoice(RefField.SelRecord);
                selectItem = Items.FirstOrDefault(i => i.BLStrValue == recordChoice.BLStrValue);
            }
            else if (RefField.isCurValueSelRecodUnAvailable && selectItem != null)
            {
                Items.Add(selectItem);
            }
            else
            {
                selectItem = null;
            }
            UpdateSelectedItem(selectItem);
        }

        protected override ListFieldItem BuildRecordChoice(IRecord record)
        {
            // An item counts as valid when the BL check does not apply, or when RefField accepts
            // the record. The item stores the record UUID as its value.
            bool validFlag = !BlApplicable || RefField.ValidateAvailableRecord(record);            
            string szValue = BuildSetValueStr(record);
            ListFieldItem listFieldItem = new ListFieldItem(szValue, record.UUID, validFlag, isCaption:true);
            return listFieldItem;
        }

        /// <summary>
        /// Updates an existing item in place instead of building a new one, using the same validity
        /// and text rules as BuildRecordChoice.
        /// </summary>
        protected void RefreshRecordChoice(ListFieldItem item, IRecord record)
        {
            bool validFlag = !BlApplicable || RefField.ValidateAvailableRecord(record);
            string szValue = BuildSetValueStr(record);
            item.IsValid = validFlag;
            // The name is set to the display text and the stored value stays the record UUID.
            item.Name = szValue;
            item.BLStrValue = record.UUID;
        }

    }
}
