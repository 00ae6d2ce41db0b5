/*
 * Keeps a drop-down of items for a field that refers to another set, in step with the referenced
 * record. Items always keep one layout: first the prepend entries, then at most one record choice,
 * then the browse item last. This is why the record choice is read at Items.Count - 2. Init builds
 * that layout, and UpdateItemsProperty rebuilds and revalidates it. SelectSet and
 * OnSelectItemChanged write the user's choice back to RefField. GetAvailableSets builds the sets
 * offered for selection, with their preload fields filled in.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.Field.ReferField;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using BL.Core;
using RMCBLL;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.Server.EntityModel;
using Guid = System.Guid;


namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class NormalRefField : RefField
    {
        public NormalRefField(IRefField refField)
            : base(refField)
        {
        }

        #region IRefField

        /// <summary>
        /// Returns early when the set is already the current value, so re-selecting it makes no
        /// change through DoModifyBlValue.
        /// </summary>
        public override void SelectSet(Set set)
        {
            if (RefField.Value == set.ID.ToString())
            {
                return;
            }

            base.DoModifyBlValue(() =>
            {
                RefField.Value = set.ID.ToString();
                // If Items holds only the prepend entries and the browse item, a record choice is
                // inserted just before browse. For example, with 3 prepend keys and 4 items, it
                // goes in at index 3, giving 5 items. Otherwise the existing choice is refreshed
                // in place.
                if (Items.Count == RefField.PrependKeys.Count + 1)
                {
                    ListFieldItem newItem = BuildRecordChoice(RefField.SelRecord);

                    Items.Insert(RefField.PrependKeys.Count, newItem);
                }
                else
                {
                    RefreshRecordChoice(Items[Items.Count - 2], RefField.SelRecord);
                }

                selectItem = Items[Items.Count - 2];
                RaisePropertyChanged();

            });            
        }

        /// <summary>
        /// Each selectable record except the currently selected one (checked by reference) becomes
        /// a Set.
        /// </summary>
        public override ObservableCollection<Set> GetAvailableSets(Guid? parentSetGuid = null)
        {
            var availableSets = new ObservableCollection<Set>();

            foreach (var avRecord in RefField.AllUISelectableRecords)
            {
                if(ReferenceEquals(avRecord, RefField.SelRecord))
                    continue;

                Set set = null;
                Set parentSet = null;
                set = BuildAvailableSetInfor(avRecord, out parentSet);

                IRecord ownedRecord = null;
                // With no BL record, a set whose parent has the same ID is preloaded from the
                // record itself. Any other set is preloaded through its parent's ID and type, and
                // ID.Value throws if that ID is null.
                if (set.BLRecord == null)
                {
                    if (parentSet.ID == set.ID)
                    {
                        ConfigModelBuilder.InitConfigPreloadFieldsBuilder(set, avRecord, TelePortMode, true);
                    }
                    else
                    {
                        ConfigModelBuilder.InitTelePortPreloadFieldsBuilder(set, parentSet.ID.Value, parentSet.SetType);
                    }
                }
                else
                {
                    // The set's BLRecord is cleared before its fields are preloaded from that
                    // record.
                    ownedRecord = set.BLRecord;
                    set.BLRecord = null;
                    ConfigModelBuilder.InitConfigPreloadFieldsBuilder(set, ownedRecord, TelePortMode, true);
                }


                availableSets.Add(set);
            }

            return availableSets;
        }

        protected override void UpdateItemsProperty()
        {
            //update prepend item
            if (RefField.IsValuePrepend)
            {
                this.RemoveSetChoice();
            }
            else if (RefField.SelRecord != null)
            {
                if (Items.Count < RefField.PrependKeys.Count + 2)
                {
                    ListFieldItem newItem = BuildRecordChoice(RefField.SelRecord);
                    Items.Insert(RefField.PrependKeys.Count, newItem);
                }
            }
            else if (RefField.isCurValueSelRecodUnAvailable && Items.Count < RefField.PrependKeys.Count + 2)
            {
                string strSetInfor = BuildUnloadedSetInfor(RefField.Document, RefField.Value);
                // A placeholder for a set that is not loaded is marked as personality when the BL
                // does not apply.
                bool isPersonality = !BlApplicable;
                ListFieldItem newItem = new ListFieldItem(strSetInfor, RefField.Value, isPersonality);
                Items.Insert(RefField.PrependKeys.Count, newItem);
            }

            bool isValidationRequire = BlApplicable;
            // Goes through every item except the browse item. Prepend items take visibility and
            // validity from PrependKeyValueList. When the BL does not apply, every item is marked
            // valid.
            for (int i = 0; i < Items.Count - 1; i++)
            {
                if (i < RefField.PrependKeyValueList.Count)
                {
                    Items[i].IsVisible = RefField.PrependKeyValueList[i].Value.Visibility;
                    if (isValidationRequire)
                    {
                        Items[i].IsValid = RefField.ValidatePrependItem(RefField.PrependKeyValueList[i].Value.Name);
                    }
                    else
                    {
                        Items[i].IsValid = true;
                    }
                    
                }
                else
                {
                    IRecord rec = RefField.SelRecord;
                    if (rec != null)
                    {
                        this.RefreshRecordChoice(Items[i], rec);
                    }
                    else
                    {
                        // With no selected record, a placeholder is replaced when its value no
                        // longer matches RefField.Value, and it is always marked invalid.
                        if (Items[i].BLStrValue != RefField.Value && RefField.isCurValueSelRecodUnAvailable)
                        {
                            string strSetInfor = BuildUnloadedSetInfor(RefField.Document, RefField.Value);
                            ListFieldItem newItem = new ListFieldItem(strSetInfor, RefField.Value);
                            Items[i] = newItem;
                        }
                        Items[i].IsValid = false;

                    }

                    if (!isValidationRequire)
                    {
                        Items[i].IsValid = true;
                    }
                }
            }

            UpdateSelectItem();
        }

        protected override void Init()
        {
            InitItems();
            UpdateSelectItem();
        }

        protected override void OnSelectItemChanged()
        {
            //update the ref field corresponding
            if (browseItem != SelectedItem)
            {
                int selectIndex = GetCurrentSelecteItemIndex();
                SetRefFieldIndex(RefField, selectIndex);

                this.RemoveSetChoice();
            }

        }
        #endregion


        #region SetValueStrBuilder

        /// <summary>
        /// Falls back to SetMiss when there is no record or its display name is null or empty. The
        /// RecordSummary overload below does the same after converting the summary to a UI model.
        /// </summary>
        protected override string BuildSetValueStr(IRecord originalRecord)
        {
            if (originalRecord == null)
            {
                return ConfigEditorConst.SetMiss;
            }

            var displayName = ConfigEditorUtility.GetDisplayName(originalRecord, null);
            if (!string.IsNullOrEmpty(displayName))
            {
                return displayName;
            }

            return ConfigEditorConst.SetMiss;
        }

        protected override string BuildSetValueStr(RecordSummary setSummary)
        {
            if (setSummary == null)
            {
                return ConfigEditorConst.SetMiss;
            }

            var displayName = ConfigEditorUtility.GetDisplayName(ConfigEditorUtility.ToUiModel(setSummary), null);
            if (!string.IsNullOrEmpty(displayName))
            {
                return displayName;
            }

            return ConfigEditorConst.SetMiss;
        }

        /// <summary>
        /// Removes at the same index each time, so every item between the prepend entries and the
        /// browse item goes, and browse stays last.
        /// </summary>
        private void RemoveSetChoice()
        {
            int index = RefField.PrependKeyValueList.Count;
            while (index < Items.Count - 1)
            {
                Items.RemoveAt(index);
            }
        }

        private void UpdateSelectItem()
        {

            // Chooses the prepend entry for a prepend value, the record choice before browse for a
            // loaded or unloaded set, and otherwise nothing.
            if (RefField.IsCurValuePrependValue)
            {
                int index = GetPrependValueIndex(RefField);
                selectItem = Items[index];
            }
            else if (RefField.SelRecord != null)
            {
                selectItem = Items[Items.Count - 2];
            }
            else if (RefField.isCurValueSelRecodUnAvailable)
            {
                selectItem = Items[Items.Count - 2];
            }
            else
            {
                selectItem = null;
            }

            UpdateSelectedItem(selectItem);
        }

        /// <summary>
        /// Initialize items
        /// </summary>
        private void InitItems()
        {
            // Creates the layout that the other methods index into. The browse item must be added
            // last.
            BuildPrependListChoice();

            //logic for set choice
            if (RefField.SelRecord != null)
            {
                ListFieldItem newItem = BuildRecordChoice(RefField.SelRecord);

                Items.Add(newItem);
            }
            else if (RefField.isCurValueSelRecodUnAvailable)//set is not loadded actually
            {
                string strSetInfor = BuildUnloadedSetInfor(RefField.Document, RefField.Value);
                bool isPersonality = ! BlApplicable;
                ListFieldItem newItem = new ListFieldItem(strSetInfor, RefField.Value, isPersonality);
                Items.Add(newItem);
            }

            //add browse item
            Items.Add(browseItem);
        }
     #endregion
    }
}
