/*
 * Adapts a boolean business-layer field to two UI editing styles that share one stored value: a
 * check box through IsChecked, and a two-entry drop-down through Items and SelectedIndex.
 * Interactive edits go through DoModifyBlValue from FieldBase. Paste and CSV import parse the
 * incoming text and call SetIsChecked directly, reporting parse failures to the supplied status
 * collection. Change notifications are held back while IsLoading is true. The RaisePropertyChanged
 * override announces both IsChecked and SelectedIndex, so either binding stays in step with the
 * other.
 */
using System;
using System.Collections.ObjectModel;
using BL.Core.Interface;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using Pritatro.CommonCPS.RadioManagement.UIModels.Contexts.ConfigEditor.ImportExportCSV;
using Pritatro.CommonCPS.ResourceRepository;
using System.Xml.Linq;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class BoolField : FieldBase, IBoolEdit, IFieldEdit, IListEdit
    {
        public BoolField(IBoolField node)
            : base(node)
        {
        }

        /// <summary>
        /// Reads straight from the business-layer value. The setter skips DoModifyBlValue when the
        /// value is unchanged, and SetIsChecked repeats the comparison inside the delegate, so it
        /// writes and notifies only if the value still differs at that point.
        /// </summary>
        public virtual bool IsChecked
        {
            get
            {
                return BLField.Value;
            }
            set
            {
                if (NeedSetIsChecked(value))
                {
                    DoModifyBlValue(() => SetIsChecked(value));
                }
            }
        }

        private bool NeedSetIsChecked(bool value)
        {
            return value != BLField.Value;
        }

        /// <summary>
        /// Returns true only when it actually wrote a new value. Paste and import use that result
        /// to choose between PasteResult.Changed and PasteResult.Unchanged.
        /// </summary>
        private bool SetIsChecked(bool value)
        {
            if (NeedSetIsChecked(value))
            {
                BLField.Value = value;
                if (!IsLoading)
                {
                    RaisePropertyChanged("IsChecked");
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// A new collection is built on every get, with False at index 0 and True at index 1. This
        /// matches the mapping SelectedIndex uses in both directions.
        /// </summary>
        public ObservableCollection<ListFieldItem> Items
        {
            get
            {
                ObservableCollection<ListFieldItem> items = new ObservableCollection<ListFieldItem>();
                items.Add(new ListFieldItem(bool.FalseString));
                items.Add(new ListFieldItem(bool.TrueString));
                return items;
            }
        }

        public int SelectedIndex
        {
            get
            {
                return BLField.Value == false ? 0 : 1;
            }
            set
            {
                // -1 is the list-control value for no selection, and it is ignored so the stored
                // value is kept. Every other index maps to true because only 0 means false; for
                // example, 5 becomes true.
                if (value == -1)
                {
                    return;
                }
                bool val = value == 0 ? false : true;

                if (val != BLField.Value)
                {
                    DoModifyBlValue(() =>
                    {
                        BLField.Value = val;
                        if (!IsLoading)
                        {
                            RaisePropertyChanged("SelectedIndex");
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Always false, and the setter discards what it is given, so the False/True order of Items
        /// is never re-sorted.
        /// </summary>
        public bool SortedDefaultValue
        {
            get
            {
                return false;
            }
            set
            {
                //do nothing
            }
        }

        public bool IsReferField
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The node passed to the constructor, viewed as IBoolField. The as-cast gives null for any
        /// other node type.
        /// </summary>
        protected IBoolField BLField
        {
            get
            {
                return this.Node as IBoolField;
            }
        }

        #region IListEdit Members

        /// <summary>
        /// No-op, because the two choices are fixed and there is nothing to rebuild.
        /// </summary>
        public void RefreshChoices(bool isSortRequired)
        {
        }

        #endregion

        /// <summary>
        /// After the base refresh, announces both IsChecked and SelectedIndex, since both bindings
        /// show the same value, and then clears IsSelfChangeOnly.
        /// </summary>
        public override void RaisePropertyChanged(Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties.RefreshPropertiesOperations refreshPropertiesOperations = Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties.RefreshPropertiesOperations.None)
        {
            base.RaisePropertyChanged(refreshPropertiesOperations);
            if (!IsLoading)
            {
                RaisePropertyChanged("IsChecked");
            }
            if (!IsLoading)
            {
                RaisePropertyChanged("SelectedIndex");
            }
            this.IsSelfChangeOnly = false;
        }

        /// <summary>
        /// Returns the localized True or False resource text. Any exception while reading the value
        /// yields an empty string instead of propagating.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return IsChecked ? Resources.RMC_Common_Bool_True : Resources.RMC_Common_Bool_False;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #region CopyPaste

        /// <summary>
        /// bool.ToString gives "True" or "False", which Boolean.TryParse in the paste and import
        /// paths reads back.
        /// </summary>
        public override string ValueForCompare
        {
            get
            {
                return IsChecked.ToString();
            }
        }
        protected override PasteResult PasteFromOverride(XElement xmlElement, PasteSetContext pasteSetContext)
        {
            string pasteValue = xmlElement.Value;

            PasteResult pasteResult = PasteResult.Unchanged;
            bool parsedValue;

            // TryParse accepts "true" or "false" in any letter case, with surrounding whitespace
            // allowed. Any other text, including an empty element, is recorded as an invalid field
            // value and leaves the field Unchanged.
            if (Boolean.TryParse(pasteValue, out parsedValue))
            {
                // A parsed value equal to the current one returns Unchanged and does not clear
                // earlier errors recorded for this field.
                if (SetIsChecked(parsedValue))
                {
                    pasteResult = PasteResult.Changed;
                    pasteSetContext.PasteContext.Statuses.ClearErrors(this, pasteValue);
                }
            }
            else
            {
                pasteSetContext.PasteContext.Statuses.InvalidFieldValue(this, pasteValue);
            }
            return pasteResult;
        }

        protected override PasteResult ImportFromOverride(CsvField csvField, ImportCSVToSetContext importCSVToSetContext)
        {
            string pasteValue = csvField.Value;

            PasteResult pasteResult = PasteResult.Unchanged;

            bool parsedValue;
            // Same rule as paste, but failures are reported to the import status collection with
            // the import-specific message resource.
            if (Boolean.TryParse(pasteValue, out parsedValue))
            {

                if (SetIsChecked(parsedValue))
                {
                    pasteResult = PasteResult.Changed;
                    importCSVToSetContext.ImportStatusContext.Statuses.ClearErrors(this, pasteValue);
                }
            }
            else
            {
                importCSVToSetContext.ImportStatusContext.Statuses.ImportInvalidFieldValue(
                    this,
                    Resources.RMC_Cannot_Import_FieldInvalidValue,
                    pasteValue);
            }
            return pasteResult;
        }
        #endregion
    }
}
