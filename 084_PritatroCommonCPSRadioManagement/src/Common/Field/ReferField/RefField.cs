/*
 * Base model for a drop-down that selects a record through a reference field. Choices carry
 * display text and validity, both cached per record in RefreshingCache. Selection changes pass
 * through NeedSetSelectedItem and are applied inside DoModifyBlValue. A browse entry sits among
 * the choices but is never kept as the selection. GetAvailableSetFromServer lists sets for
 * browsing, and SetRefFieldIndex writes a list position back to the field.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.Field.ReferField
{
    /// <summary>
    /// Abstract class that represents a model for record triangle selection.
    /// </summary>
    public abstract class RefField : RefFieldBase
    {
        /// <summary>
        /// A special item that, when selected, pops up a new SetBrowserWindow.
        /// This allows the user to pick a Set from which a record can be selected.
        /// </summary>
        protected ListFieldItem browseItem;

        /// <summary>
        /// Get available sets by searching the server. All returned sets will not be in <see cref="CurrentDocument"/> unless teleport.
        /// </summary>
        /// <param name="parentSetGuid">Guid of the parent set, if provided it should have <see cref="Set"/> guid as reference.</param>
        public abstract ObservableCollection<Set> GetAvailableSets(Guid? parentSetGuid = null);

        protected RefField(IRefField field) : base(field)
        {
            browseItem = new ListFieldItem(Resources.RMC_Action_Show_Sets, Resources.RMC_Action_Show_Sets);
        }

        protected ObservableCollection<Set> GetAvailableSetFromServer(Guid? parentSetGuid = null)
        {
            IRefField refField = RefField;
            IList<Guid> excludedSets = null;
            // A value that parses as a GUID is the currently referenced set, which is left out of
            // the results.
            if (Guid.TryParse(refField.Value, out Guid setGuid))
            {
                excludedSets = new List<Guid>() { setGuid };
            }
            if (refField.MasterField != null)
            {
                //fetch child sets
                if (Guid.TryParse(refField.MasterField.Value, out Guid parentGuid))
                {
                    // Child sets of the master's set are filtered to one type: CurReferSetType, or
                    // the first available type when that is empty, so AvaiRefSetTypeLst needs at
                    // least one entry here; the parentSetGuid argument is not used on this path.
                    var filterTypes = string.IsNullOrEmpty(refField.CurReferSetType) ? refField.AvaiRefSetTypeLst[0] : refField.CurReferSetType;
                    var setTypes = new List<string> { filterTypes };
                    return new BrowseSetViewCache(setTypes, BuildAvailableSetInfor, parentGuid, excludedSets);
                }
                else
                {
                    // A master value that is not a GUID yields no sets at all.
                    return new ObservableCollection<Set>();
                }
            }
            return new BrowseSetViewCache(refField.AvaiRefSetTypeLst.ToList(), BuildAvailableSetInfor, parentSetGuid, excludedSets);
        }

        /// <summary>
        /// Maps a flat list position onto the field value: positions below PrependKeys.Count select
        /// a prepended key, and the next AllUISelectableRecords.Count positions select a record's
        /// UUID. With 2 keys and 5 records, 1 gives PrependKeys[1], 4 gives the UUID of record 2,
        /// and -1 or 7 leave the value unchanged.
        /// </summary>
        protected void SetRefFieldIndex(IRefField refField, int value)
        {
            if (value == -1)
                return;
            if (value < refField.PrependKeys.Count)
            {
                refField.Value = refField.PrependKeys[value];
            }
            else if (value < refField.PrependKeys.Count + refField.AllUISelectableRecords.Count)
            {
                refField.Value = refField.AllUISelectableRecords[value - refField.PrependKeys.Count].UUID;
            }
        }
                
        protected override ListFieldItem SelectedItem
        {
            get 
            {
                var items = Items;
                return selectItem;
            }
            set
            {
                if (NeedSetSelectedItem(value))
                {
                    DoModifyBlValue(() => { SetSelectedItem(value); });
                }
            }
        }

        /// <summary>
        /// Null and the browse entry are never applied; the browse entry instead re-raises
        /// SelectedItem. Reselecting the current item is also skipped.
        /// </summary>
        protected override bool NeedSetSelectedItem(ListFieldItem value)
        {
            if (value == null)
                return false;

            if (browseItem == value)
            {
                //this is done for refreshing the item view when browse window returns no selected item
                if (!IsLoading)
                {
                    RaisePropertyChanged(nameof(SelectedItem));
                }
                return false;
            }
            
            return selectItem != value;
        }

        /// <summary>
        /// Rechecks NeedSetSelectedItem, then stores the item and runs OnSelectItemChanged before
        /// notifying; returns false when nothing changed.
        /// </summary>
        protected override bool SetSelectedItem(ListFieldItem value)
        {
            if (NeedSetSelectedItem(value))
            {
                selectItem = value;
                OnSelectItemChanged();
                if (!IsLoading) RaisePropertyChanged(nameof(SelectedItem));
                return true;
            }
            return false;
        }

        /// <summary>
        /// When BlApplicable is false, every record is offered as valid without running validation;
        /// otherwise validity and display text come from the per-record cache.
        /// </summary>
        protected override ListFieldItem BuildRecordChoice(IRecord record)
        {
            var isValid = !this.BlApplicable || GetCacheOfValidateAvailableRecord(record);
            string value = GetCacheOfSetValueStr(record);
            ListFieldItem choice = new ListFieldItem(value, record.UUID, isValid);
            return choice;
        }

        protected void RefreshRecordChoice(ListFieldItem item, IRecord record)
        {
            var isValid = !this.BlApplicable || GetCacheOfValidateAvailableRecord(record);
            string value = GetCacheOfSetValueStr(record);
            item.IsValid = isValid;
            item.Name = value;
            item.BLStrValue = record.UUID;
        }

        /// <summary>
        /// Runs ValidateAvailableRecord only on a cache miss and stores the result for later
        /// rebuilds.
        /// </summary>
        private bool GetCacheOfValidateAvailableRecord(IRecord record)
        {
            bool cache;
            if (!RefreshingCache.TryGetCacheOfValidateAvailableRecord(record, out cache))
            {
                cache = RefField.ValidateAvailableRecord(record);
                RefreshingCache.CacheTheValidateAvailableRecord(record, cache);
            }
            return cache;
        }

        /// <summary>
        /// BuildSetValueStr is virtual, so an override's text, such as a set-name prefix, is what
        /// gets cached here.
        /// </summary>
        protected string GetCacheOfSetValueStr(IRecord record)
        {
            string cache;
            if (!RefreshingCache.TryGetCacheOfSetValueStr(record, out cache))
            {
                cache = BuildSetValueStr(record);
                RefreshingCache.CacheTheSetValueStr(record, cache);
            }
            return cache;
        }
    }
}
