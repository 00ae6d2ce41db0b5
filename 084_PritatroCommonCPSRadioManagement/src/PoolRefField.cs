/*
 * Drives the drop-down for a reference field whose choices come from records in the loaded
 * configuration or, when the reference points into a pool, from the server. Items keeps a fixed
 * layout: one entry per prepend key first, then at most one set choice holding the current
 * referenced value, then the browse item last. When the set choice is present, it therefore sits
 * at Items.Count - 2. InitItems builds this layout, UpdateItemsProperty adds or removes the set
 * choice and refreshes validity and visibility, and UpdateSelectItem picks the selected entry from
 * the field's current state. Copy and paste are refused.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.Field.ReferField;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Exceptions;
using BL.Core;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Xml.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class PoolRefField : RefField
    {
        public override bool IsCopyable => false;
        public override bool IsPasteable => false;
        public PoolRefField(IRefField field) : base(field)
        {
        }
        /// <summary>
        /// A non-pool reference lists every selectable record except the one already selected, and
        /// each set has its preload fields prepared. A pool reference asks the server, optionally
        /// scoped to a parent set.
        /// </summary>
        public override ObservableCollection<Set> GetAvailableSets(Guid? parentSetGuid = null)
        {
            if (!RefField.IsRerferPool)
            {
                IRefField refField = RefField;
                ObservableCollection<Set> availableSets = new ObservableCollection<Set>();

                foreach (IRecord record in refField.AllUISelectableRecords)
                {
                    if (record != refField.SelRecord)
                    {
                        Set set = BuildAvailableSetInfor(record, out var displaySet);
                        ConfigModelBuilder.InitTelePortPreloadFieldsBuilder(set, displaySet.ID.Value, displaySet.SetType);
                        availableSets.Add(set);
                    }
                }

                return availableSets;
            }
            else
            {
                return GetAvailableSetFromServer(parentSetGuid);
            }

        }

        public override void SelectSet(Set set)
        {
            // Selecting the set that is already referenced returns at once, so no modification is
            // recorded.
            if (RefField.Value == set.ID.ToString())
            {
                return;
            }

            DoModifyBlValue(
                () =>
                {
                    // Must run before BuildSetChoice, which reads RefField.Value for the new item.
                    RefField.ForceSetValue(set.SetType, set.ID.ToString());
                    // Used only when an existing set choice is updated in place.
                    String name = BuildSetValueStr(set.ToEntity());

                    // A count of prepend keys plus one means only the browse item follows the
                    // prepend entries, so there is no set choice yet. Example: with two prepend
                    // keys and three items, a new choice is inserted at index 2; with four items,
                    // the existing entry at index 2 is renamed instead.
                    if (Items.Count == RefField.PrependKeys.Count + 1)
                    {
                        ListFieldItem choice = BuildSetChoice();
                        // pool need specail case to handle no reference.
                        Items.Insert(RefField.PrependKeys.Count, choice);
                    }
                    else
                    {
                        Items[Items.Count - 2].Name = name;
                        Items[Items.Count - 2].BLStrValue = set.ID.ToString();
                    }

                    // After either branch, the set choice sits just before the browse item.
                    selectItem = Items[Items.Count - 2];
                    RaisePropertyChanged();
                }, false);
        }

        protected override void Init()
        {
            InitItems();
            UpdateSelectItem();
        }

        protected override void UpdateItemsProperty()
        {
            bool needValid;
            // When the current value is a prepend value, no set choice is kept, so it is removed.
            if (RefField.IsValuePrepend)
            {
                RemoveSetChoice();
            }
            else if (RefField.IsRerferPool)
            {
                // For pools, a set choice is added only when the referenced record is not loaded
                // and no set choice exists yet.
                if (RefField.isCurValueSelRecodUnAvailable && Items.Count < RefField.PrependKeys.Count + 2)
                {
                    ListFieldItem choice = BuildSetChoice();
                    // pool need specail case to handle no reference.
                    Items.Insert(RefField.PrependKeys.Count, choice);
                }
            }
            else
            {
                if (Items.Count < RefField.PrependKeys.Count + 2)
                {
                    ListFieldItem choice = BuildSetChoice();
                    Items.Insert(RefField.PrependKeys.Count, choice);
                }
            }

            // When the field does not apply, items are treated as valid rather than checked.
            needValid = BlApplicable;

            if (RefField.IsRerferPool) // special case for selecting from reference list of pool.
            {
                for (int i = 0; i < RefField.PrependKeyValueList.Count; i++)
                {
                    Items[i].IsValid = !needValid || RefField.ValidatePrependItem(
                                           RefField.PrependKeyValueList[i].Value.Name);
                    Items[i].IsVisible = RefField.PrependKeyValueList[i].Value.Visibility;
                }

                // True only when a set choice lies between the prepend entries and the browse
                // item; its value and name are resynced if the referenced value has changed.
                if (RefField.PrependKeys.Count < Items.Count - 1)
                {
                    ListFieldItem itemInBox = Items[RefField.PrependKeys.Count];
                    if (itemInBox.BLStrValue != RefField.Value)
                    {
                        itemInBox.BLStrValue = RefField.Value;
                        itemInBox.Name = BuildUnloadedSetInfor(RefField.Document,
                            RefField.Value);
                    }
                }
            }
            else
            {
                // Stops before the last item, the browse item.
                for (int i = 0; i < Items.Count - 1; i++)
                {
                    if (needValid)
                    {
                        if (i < RefField.PrependKeyValueList.Count)
                        {
                            Items[i].IsValid = RefField.ValidatePrependItem(
                                                   RefField.PrependKeyValueList[i].Value.Name);
                            Items[i].IsVisible = RefField.PrependKeyValueList[i].Value.Visibility;
                        }
                        else
                        {
                            // Indexes past the prepend keys hold the set choice.
                            IRecord containerRecord = RefField.SelRecord;
                            if (containerRecord != null)
                            {
                                // Since it is processed outside ,so no need to consider modify/delete cases
                                // everytihng go with new.
                                RefreshRecordChoice(Items[i], containerRecord);
                            }
                            else
                            {
                                // If the referenced record is not loaded and the entry shows a
                                // different value, the entry is replaced with a fresh item for the
                                // current value. In either case the entry is then marked invalid.
                                if ((Items[i].BLStrValue != RefField.Value) &&
                                    RefField.isCurValueSelRecodUnAvailable)
                                {
                                    string blStrValue = BuildUnloadedSetInfor(RefField.Document,
                                        RefField.Value);

                                    ListFieldItem item = new ListFieldItem(blStrValue,
                                        RefField.Value, needMarkup: false,
                                        isVisible: true,
                                        isValid: true);

                                    this.Items[i] = item;
                                }

                                Items[i].IsValid = false;
                            }
                        }
                    }
                    else
                    {
                        if (i < RefField.PrependKeyValueList.Count)
                        {
                            Items[i].IsVisible = RefField.PrependKeyValueList[i].Value.Visibility;
                        }

                        Items[i].IsValid = true;
                    }
                }
            }

            UpdateSelectItem();
        }

        protected override void OnSelectItemChanged()
        {
            // Choosing the browse item leaves the value unchanged.
            if (browseItem != SelectedItem)
            {
                // Read before ForceSetValue changes the value, so the check below knows whether
                // the previous value was an unloaded record.
                bool isSetValueUnloaded = RefField.isCurValueSelRecodUnAvailable;

                int index = GetCurrentSelecteItemIndex();
                // Only indexes inside the prepend range set the value here; the set choice already
                // carries the current value.
                if (index >= 0 && index < RefField.PrependKeys.Count)
                {
                    RefField.ForceSetValue(String.Empty, RefField.PrependKeys[index]);
                }

                // Switching from an unloaded record to a prepend value drops the set choice, which
                // no longer matches the value.
                if (RefField.IsCurValuePrependValue && isSetValueUnloaded)
                {
                    RemoveSetChoice();
                }
            }
        }

        protected override string BuildSetValueStr(IRecord originalRecord)
        {
            // A missing record, or one whose display name is null or empty, shows SetMiss; the
            // RecordSummary overload below follows the same rule.
            if (originalRecord == null)
            {
                return ConfigEditorConst.SetMiss;
            }

            String name = ConfigEditorUtility.GetDisplayName(originalRecord);
            if (!String.IsNullOrEmpty(name))
            {
                return name;
            }

            return ConfigEditorConst.SetMiss;
        }

        protected override string BuildSetValueStr(RecordSummary setSummary)
        {
            if (setSummary == null)
            {
                return ConfigEditorConst.SetMiss;
            }

            String name = ConfigEditorUtility.GetDisplayName(setSummary.ToUiModel());
            if (!String.IsNullOrEmpty(name))
            {
                return name;
            }

            return ConfigEditorConst.SetMiss;
        }

        protected override PasteResult PasteFromOverride(XElement xmlElement,
            PasteSetContext pasteSetContext)
        {
            // Always throws, in line with IsPasteable being false.
            throw new TeleportModeNotSupportedException(GetType().Name, "PasteFromOverride");
        }

        protected override XElement ToCopyOverride()
        {

            // Always throws, in line with IsCopyable being false.
            throw new TeleportModeNotSupportedException(GetType().Name, "ToCopyOverride");
        }

        private void RemoveSetChoice()
        {
            // Removes the entry before the browse item only when something lies between the
            // prepend entries and the browse item.
            if (Items.Count - 1 > RefField.PrependKeys.Count)
            {
                Items.RemoveAt(Items.Count - 2);
            }
        }

        private void UpdateSelectItem()
        {
            // A prepend value selects its entry by prepend index. An unloaded record or a non-pool
            // reference selects the slot before the browse item, as does a pool with a force-load
            // top set and at least two items. Otherwise nothing is selected.
            if (RefField.IsCurValuePrependValue)
            {
                int index = GetPrependValueIndex(RefField);
                selectItem = Items[index];
            }
            else if (RefField.isCurValueSelRecodUnAvailable)
            {
                selectItem = Items[Items.Count - 2];
            }
            else if (!RefField.IsRerferPool)
            {
                selectItem = Items[Items.Count - 2];
            }
            else if (ConfigEditorUtility.IsTopSetForceLoadType(RefField) && Items.Count >= 2)
            {
                selectItem = Items[Items.Count - 2];
            }
            else
            {
                selectItem = null;
            }


            UpdateSelectedItem(selectItem);
        }

        private void InitItems()
        {
            // The prepend entries are built first, so they occupy the lowest indexes.
            BuildPrependListChoice();
            if (!RefField.IsRerferPool)
            {
                if (!RefField.IsCurValuePrependValue)
                {
                    ListFieldItem choice = BuildSetChoice();
                    Items.Add(choice);
                }
            }
            else
            {
                if (!RefField.IsCurValuePrependValue)
                {
                    // Pools get a set choice only for an unloaded record or for a top set of the
                    // force-load type.
                    if (RefField.isCurValueSelRecodUnAvailable ||
                        ConfigEditorUtility.IsTopSetForceLoadType(RefField))
                    {
                        ListFieldItem choice = BuildSetChoice();
                        Items.Add(choice);
                    }
                }
            }

            // The browse item always goes last, which the Count - 2 arithmetic elsewhere depends
            // on.
            Items.Add(browseItem);
        }

        private ListFieldItem BuildSetChoice()
        {
            string inforStr =
                BuildUnloadedSetInfor(RefField.Document,
                    RefField
                        .Value); // call BuildUnloadedSetInfor instead of BuildSetInfor is for performance reason.
            ListFieldItem choice = new ListFieldItem(inforStr, RefField.Value, true, true, true);
            return choice;
        }
    }
}
