/*
 * Lets a numeric configuration node be edited with a spinner and shown as text. RangeField holds
 * the shared logic, and every read and write goes through the abstract BlValue. IntRangeField and
 * DecRangeField map BlValue to an integer or a decimal node and convert it to and from decimal.
 * User edits through Value, Increase and Decrease pass through DoModifyBlValue. Paste and CSV
 * import parse invariant-culture text and call SetValue directly. Value notices are held back
 * while IsLoading is set, and a general refresh announces both Value and Text again.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using Pritatro.CommonCPS.RadioManagement.UIModels.Contexts.ConfigEditor.ImportExportCSV;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Wraps a numeric node (integer or decimal) of the configuration for the spinner editor; the
    /// range, step and custom value texts come from the node.
    /// </summary>
    public abstract class RangeField : FieldBase, INumericEdit
    {
        protected RangeField(INumericField node)
            : base(node)
        {
        }

        public abstract decimal Max { get; }

        public abstract decimal Min { get; }

        public abstract decimal[][] RangeSection { get; }

        public abstract decimal Step { get; }

        public abstract IList<KeyValuePair<decimal, string>> CustomValueChoiceMap { get; }

        protected abstract decimal BlValue { get; set; }

        public virtual decimal Value
        {
            get { return BlValue; }
            // An equal value is dropped before DoModifyBlValue, so an unchanged value starts no
            // modification; the write itself happens in SetValue.
            set { if (value != BlValue) DoModifyBlValue(() => SetValue(value), true); }
        }

        /// <summary>
        /// The value as shown: its custom text where the node maps one, else the number.
        /// </summary>
        public string Text
        {
            get
            {
                var value = Value;
                // Takes the first custom text whose key equals the value; an IntRangeField
                // rebuilds this map on each read. With no match the number is formatted in the
                // user's culture, so 2.5 may show as "2,5".
                var custom = CustomValueChoiceMap.Where(c => c.Key == value).Select(c => c.Value).FirstOrDefault();
                return custom ?? value.ToString(CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// A tooltip of the field's own that replaces the range listing; none by default.
        /// </summary>
        public virtual string GetCustomToolTip()
        {
            return null;
        }

        public void Increase()
        {
            // Steps only when the whole step fits: with Value 9, Step 2 and Max 10, the sum 11
            // exceeds Max, so the value stays 9 and is not clamped to 10.
            if (Value + Step <= Max) Value += Step;
        }

        public void Decrease()
        {
            // Same rule at the lower end, measured against Min.
            if (Value - Step >= Min) Value -= Step;
        }

        private bool SetValue(decimal value)
        {
            // The result says whether the node changed, which paste and import turn into Changed
            // or Unchanged.
            if (value == BlValue) return false;
            BlValue = value;
            if (!IsLoading) RaisePropertyChanged("Value");
            return true;
        }

        public override void RaisePropertyChanged(RefreshProperties.RefreshPropertiesOperations refreshPropertiesOperations = RefreshProperties.RefreshPropertiesOperations.None)
        {
            base.RaisePropertyChanged(refreshPropertiesOperations);
            // After the base refresh, Value and Text are announced, because Text is derived from
            // Value and has no notice of its own.
            RaisePropertyChanged("Value");
            RaisePropertyChanged("Text");
            IsSelfChangeOnly = false;
        }

        public override string ToString()
        {
            return Text;
        }

        public override string ValueForCompare
        {
            // Invariant culture keeps the compare text independent of the user's locale, so 2.5
            // always becomes "2.5".
            get { return Value.ToString(CultureInfo.InvariantCulture); }
        }

        protected override PasteResult PasteFromOverride(XElement xmlElement, PasteSetContext pasteSetContext)
        {
            decimal value;
            // Pasted text is read in invariant culture, so "2.5" means two and a half on every
            // machine. Text that is not a number is recorded as an invalid value and leaves the
            // field untouched.
            if (!decimal.TryParse(xmlElement.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
            {
                pasteSetContext.PasteContext.Statuses.InvalidFieldValue(this, xmlElement.Value);
                return PasteResult.Unchanged;
            }
            // Writes through SetValue directly, not through the Value setter.
            return SetValue(value) ? PasteResult.Changed : PasteResult.Unchanged;
        }

        protected override PasteResult ImportFromOverride(CsvField csvField, ImportCSVToSetContext importCSVToSetContext)
        {
            decimal value;
            // Same parsing rules as paste, reported with the import's own status message.
            if (!decimal.TryParse(csvField.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
            {
                importCSVToSetContext.ImportStatusContext.Statuses.ImportInvalidFieldValue(this, Resources.RMC_Cannot_Import_FieldInvalidValue, csvField.Value);
                return PasteResult.Unchanged;
            }
            return SetValue(value) ? PasteResult.Changed : PasteResult.Unchanged;
        }
    }

    public class IntRangeField : RangeField
    {
        public IntRangeField(IIntegerField node)
            : base(node)
        {
        }

        private IIntegerField BLField { get { return Node as IIntegerField; } }

        public override decimal Max { get { return BLField.Max; } }

        public override decimal Min { get { return BLField.Min; } }

        public override decimal Step { get { return BLField.Step; } }

        public override decimal[][] RangeSection
        {
            // Widens each int bound to decimal; a node without sections gives null.
            get { return BLField.RangeSection?.Select(r => r.Select(v => (decimal)v).ToArray()).ToArray(); }
        }

        public override IList<KeyValuePair<decimal, string>> CustomValueChoiceMap
        {
            get { return BLField.CustomValueChoiceMap.Select(c => new KeyValuePair<decimal, string>(c.Key, c.Value)).ToList(); }
        }

        protected override decimal BlValue
        {
            get { return BLField.Value; }
            // The explicit cast truncates toward zero, so 2.7 is stored as 2, and a value outside
            // int's range throws OverflowException.
            set { BLField.Value = (int)value; }
        }
    }

    public class DecRangeField : RangeField
    {
        public DecRangeField(IDecimalField node)
            : base(node)
        {
        }

        private IDecimalField BLField { get { return Node as IDecimalField; } }

        public override decimal Max { get { return BLField.Max; } }

        public override decimal Min { get { return BLField.Min; } }

        public override decimal Step { get { return BLField.Step; } }

        /// <summary>
        /// The node's decimal data passes through without conversion.
        /// </summary>
        public override decimal[][] RangeSection { get { return BLField.RangeSection; } }

        public override IList<KeyValuePair<decimal, string>> CustomValueChoiceMap { get { return BLField.CustomValueChoiceMap; } }

        protected override decimal BlValue
        {
            get { return BLField.Value; }
            set { BLField.Value = value; }
        }
    }
}
