/*
 * Serves as the abstract base for fields whose value is one entry chosen from a list of
 * ListFieldItem objects. Subclasses supply Items, the selected item, and how a new selection is
 * written to the business layer. SelectedIndex and Text are derived from SelectedItem and its
 * position in Items. Picking a hidden entry is redirected to the nearest visible neighbour in the
 * direction of travel, with the current selection as the fallback. Copy, paste and CSV import
 * exchange the selection as text, matched against each item's BLStrValue or Name after
 * RefreshChoices has run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using Pritatro.CommonCPS.RadioManagement.UIModels.Contexts.ConfigEditor.ImportExportCSV;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.ResourceRepository;
using System.Xml.Linq;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public abstract class ListField : FieldBase, IListEdit, IStringEdit
    {
        public abstract ObservableCollection<ListFieldItem> Items { get; }
        protected abstract void UpdateItemsProperty();
        public abstract bool IsReferField { get; }
        protected abstract ListFieldItem SelectedItem { get; set; }
        protected abstract bool NeedSetSelectedItem(ListFieldItem value);
        protected abstract bool SetSelectedItem(ListFieldItem value);

        public ListField(IField node) : base(node) { }

        public int SelectedIndex
        {
            get
            {
                // Returns -1 when nothing is selected, and also when the selected item is not
                // found in Items, because IndexOf reports that case as -1.
                ListFieldItem item = SelectedItem;
                if (null == item)
                {
                    return -1;
                }
                return Items.IndexOf(item);
            }
            set
            {
                // -1 is the list-control value for no selection, so it clears SelectedItem.
                if (value == -1)
                {
                    SelectedItem = null;
                    RaisePropertyChanged("SelectedIndex");
                    return;
                }
                // Indexes past the end are ignored without a notification. Negative values other
                // than -1 are not checked and throw from the Items indexer.
                if (value >= Items.Count)
                {
                    return;
                }
                // A hidden entry is not selected directly. The search starts from it, uses the
                // current selection to decide the direction, and falls back to the current
                // selection when no visible entry is found.
                if (!Items[value].IsVisible)
                {
                    SelectInVisableItem(SelectedItem, SelectedItem, Items[value]);
                }
                else
                {
                    this.SelectedItem = Items[value];
                }
                // Notifies on every path that reaches this point, even when SelectedItem did not
                // change.
                RaisePropertyChanged("SelectedIndex");
            }
        }

        public virtual string Text
        {
            get
            {
                if (null == SelectedItem)
                {
                    return string.Empty;
                }
                return SelectedItem.Name;
            }
            // Text is display-only at this level, so assignments are ignored.
            set
            {
                // do nothing
            }
        }

        public virtual int MaxLength
        {
            get
            {
                return 1024;
            }
        }

        public virtual bool SortedDefaultValue { get; set; }

        protected override bool BlVisible
        {
            get
            {
                // Computed once and cached in blVisible. UpdateItemsProperty runs before
                // Node.UIVisible is first read, so item state is updated before visibility is
                // fixed.
                if (!this.blVisible.HasValue)
                {
                    this.UpdateItemsProperty();
                    this.blVisible = this.Node.UIVisible;
                }
                return this.blVisible.Value;
            }
        }

        public virtual bool IsReferParentSet { get; set; }

        public virtual bool IsShowReferSetsSetName
        {
            get
            {
                return false;
            }
        }
        public virtual Dictionary<PreloadSetInfo, List<PreloadFieldInfo>> ReferSetCategorysPreloadFieldNames
        {
            get
            {
                return new Dictionary<PreloadSetInfo, List<PreloadFieldInfo>>();
            }
        }

        public virtual string GetReferredDisplaySetName(Set set)
        {
            return this.ToString();
        }

        public override void RaisePropertyChanged(Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties.RefreshPropertiesOperations refreshPropertiesOperations = Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties.RefreshPropertiesOperations.None)
        {
            base.RaisePropertyChanged(refreshPropertiesOperations);
            // Unlike BoolField, these three names are announced without checking IsLoading.
            RaisePropertyChanged("Items");
            RaisePropertyChanged("SelectedIndex");
            RaisePropertyChanged("Text");

            this.IsSelfChangeOnly = false;
        }

        public override string ToString()
        {
            try
            {
                // A selection that is currently hidden displays as an empty string, and any
                // exception while reading it also yields empty.
                return (SelectedItem != null && SelectedItem.IsVisible) ? SelectedItem.Name : string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #region IListEdit Members

        public virtual void RefreshChoices(bool isSortRequired)
        {            
        }

        #endregion

        protected void UpdateSelectedItem(ListFieldItem selectItem)
        {
            if (null == selectItem)
            {
                return;
            }
            // Copies the field's business-layer validity onto the selected item; a null item is
            // ignored.
            selectItem.IsValid = this.BlUIValid;
        }

        protected void SelectInVisableItem(ListFieldItem lastVisableItem, ListFieldItem oldItem, ListFieldItem newItem)
        {
            if (lastVisableItem == null || oldItem == null || newItem == null)
            {
                return;
            }

            int newIndex = -1;
            int oldIndex = -1;
            // Steps one position at a time away from oldItem's index: forward when the target lies
            // after it, backward otherwise, until a visible item is found. Reaching either end of
            // the list returns lastVisableItem instead. Example: Items [A visible, B hidden, C
            // visible] with old item A and target B: B is after A, so the search moves to C and
            // selects C.
            while (!newItem.IsVisible)
            {
                newIndex = Items.IndexOf(newItem);
                oldIndex = Items.IndexOf(oldItem);

                int tempIndex = newIndex;
                if (newIndex > oldIndex)
                {
                    if (tempIndex != Items.Count - 1)
                    {
                        tempIndex++;
                    }
                    else
                    {
                        newItem = lastVisableItem;
                        break;
                    }
                }
                else
                {
                    if (tempIndex != 0)
                    {
                        tempIndex--;
                    }
                    else
                    {
                        newItem = lastVisableItem;
                        break;
                    }
                }

                newItem = Items[tempIndex];
            }
            SelectedItem = newItem;
        }

        #region CopyPaste

        protected override PasteResult PasteFromOverride(XElement xmlElement,
            PasteSetContext pasteSetContext)
        {
            return SetPasteValueWithAction(xmlElement, pasteSetContext.PasteContext, () => this.RefreshChoices(false));
        }

        protected PasteResult SetPasteValueWithAction(XElement xmlElement, PasteContext pasteContext, Action action)
        {
            string pasteValue = xmlElement.Value;
            // A missing Name attribute leaves pasteName null, so matching then relies on the value
            // text.
            string pasteName = xmlElement.Attribute("Name") == null ? null : xmlElement.Attribute("Name").Value;

            // Skips all work when the pasted value already equals ValueForCompare for the current
            // selection. With no selection, a match is always attempted.
            if (SelectedItem == null || (SelectedItem != null && this.ValueForCompare != pasteValue))
            {
                action();

                // The first item wins whose BLStrValue equals the pasted text or whose Name equals
                // the copied display name.
                ListFieldItem matchedItem = Items.FirstOrDefault<ListFieldItem>(itm => itm.BLStrValue == pasteValue ||
                    itm.Name == pasteName);

                // When SetSelectedItem reports no change the result is Unchanged. An error is
                // recorded only when no item matched at all.
                if (SetSelectedItem(matchedItem))
                {
                    pasteContext.Statuses.ClearErrors(this, pasteValue);
                    return PasteResult.Changed;
                }

                if (matchedItem == null)
                {
                    pasteContext.Statuses.InvalidFieldValue(this, pasteValue);
                }
            }
            return PasteResult.Unchanged;
        }
        protected override XElement ToCopyOverride()
        {
            string value;
            try
            {
                value = this.ValueForCompare;
            }
            catch (Exception)
            {
                value = string.Empty;
            }
            // Writes the compare value as the element text and the display name in a separate Name
            // attribute, which SetPasteValueWithAction uses as a second matching key.
            XElement elem = new XElement("field", new XAttribute("name", this.Name), value);
            elem.SetAttributeValue("Name", SelectedItem != null ? SelectedItem.Name : string.Empty);
            return elem;
        }

        protected override PasteResult ImportFromOverride(CsvField csvField, ImportCSVToSetContext importCSVToSetContext)
        {

            return SetImportValueWithAction(csvField, importCSVToSetContext.ImportStatusContext, () => this.RefreshChoices(false));
        }

        protected PasteResult SetImportValueWithAction(CsvField currentField, PasteContext pasteContext, Action action)
        {
            string pasteValue = currentField.Value;            

            // Because && binds tighter than ||, an existing selection is kept only when both its
            // Name and ValueForCompare equal the CSV text.
            if (SelectedItem == null || (SelectedItem != null && SelectedItem.Name != pasteValue || this.ValueForCompare != pasteValue))
            {
                action();

                // A CSV cell carries a single text, which is tried against both BLStrValue and
                // Name.
                ListFieldItem matchedItem = Items.FirstOrDefault<ListFieldItem>(itm => itm.BLStrValue == pasteValue ||
                    itm.Name == pasteValue);
                
                if (SetSelectedItem(matchedItem))
                {
                    pasteContext.Statuses.ClearErrors(this, pasteValue);
                    return PasteResult.Changed;
                }

                if (matchedItem == null)
                {
                    pasteContext.Statuses.ImportInvalidFieldValue(this, Resources.RMC_Cannot_Import_FieldInvalidValue, pasteValue);
                }
            }
            return PasteResult.Unchanged;
        }

        public override string ValueForCompare
        {
            get
            {
                Guid BLValue;
                // Selections whose business value parses as a Guid compare and copy by display
                // name; all others use BLStrValue. No selection gives an empty string, because
                // TryParse of null fails.
                if (Guid.TryParse(SelectedItem?.BLStrValue, out BLValue))
                {
                    return SelectedItem?.Name ?? string.Empty;
                }

                return SelectedItem?.BLStrValue ?? string.Empty;
            }
        }

        #endregion
    }
}
