/*
 * Binds a text field node to the UI. Text reads a cached copy of the node's value, and writes go
 * through DoModifyBlValue into SetText, which stores the value to the node and clears the cache.
 * The value and maximum length stay cached until CleanCacheData resets them. Paste and CSV import
 * call SetText directly and report Changed only when the text differed.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;
using System;
using System.Xml.Linq;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using Pritatro.CommonCPS.RadioManagement.UIModels.Contexts.ConfigEditor.ImportExportCSV;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class StringField : FieldBase, IStringEdit
    {
        public StringField(IStrField node)
            : base(node)
        {
        }

        public virtual int MaxLength
        {
            get { return GetMaxLength(BlMaxLength, BlValue); }
        }

        private static int GetMaxLength(int maxLength, string value)
        {
            // Int32.MaxValue means no limit and gives 0. Otherwise the limit is capped at 5000 but
            // never falls below the current text length. For example, a limit of 8000 with 6000
            // characters gives 6000, and a limit of 20 with "abc" gives 20.
            if (maxLength == Int32.MaxValue) return 0;
            var maxLengthLimit = Math.Min(maxLength, 5000);
            var actualLength = 0;
            if (!string.IsNullOrEmpty(value))
            { actualLength = value.Length; }
            return Math.Max(maxLengthLimit, actualLength);
        }

        public virtual string Text
        {
            get { return BlValue; }
            // NeedSetText is checked here and again inside SetText, so an equal value never
            // reaches DoModifyBlValue.
            set { if (NeedSetText(value)) DoModifyBlValue(() => SetText(value), true); }
        }

        protected virtual bool NeedSetText(string value)
        {
            // Compares with the node's live value rather than the cache, using case-sensitive
            // ordinal equality.
            return !String.Equals(value, BLField.Value, StringComparison.Ordinal);
        }

        private bool SetText(string value)
        {
            if (NeedSetText(value))
            {
                BlValue = value;
                if (!IsLoading) RaisePropertyChanged("Text");
                return true;
            }
            return false;
        }

        private string blValue;
        private string BlValue
        {
            get { if (blValue == null) { blValue = BLField.Value; } return blValue; }
            // The cache is cleared before the write, so the next read fetches the node's value
            // afresh.
            set { blValue = null; BLField.Value = value; }
        }

        private int? blMaxLength;
        private int BlMaxLength
        {
            get
            {
                if (blMaxLength == null) { blMaxLength = BLField.MaxLength; }
                return blMaxLength.Value;
            }
        }

        private IStrField BLField { get { return Node as IStrField; } }

        public override string ToString()
        {
            // Any exception from reading Text yields "", and ValueForCompare passes that result
            // on.
            try
            {
                return Text;
            }
            catch
            {
                return String.Empty;
            }
        }

        public override void RaisePropertyChanged(RefreshPropertiesOperations refreshPropertiesOperations = RefreshPropertiesOperations.None)
        {
            base.RaisePropertyChanged(refreshPropertiesOperations);
            // Also raises notifications for Text and MaxLength, then clears IsSelfChangeOnly.
            RaisePropertyChanged("Text");
            RaisePropertyChanged("MaxLength");
            IsSelfChangeOnly = false;
        }

        protected override void CleanCacheData()
        {
            base.CleanCacheData();
            blValue = null;
            blMaxLength = null;
        }

        public override string ValueForCompare
        {
            get { return ToString(); }
        }

        protected override PasteResult PasteFromOverride(XElement xmlElement, PasteSetContext pasteSetContext) {
            var value = xmlElement.Value;
            // The pasted element's text replaces the value; text equal to the node's value reports
            // Unchanged.
            if (SetText(value)) { return PasteResult.Changed; }
            return PasteResult.Unchanged;
        }

        protected override PasteResult ImportFromOverride(CsvField csvField,ImportCSVToSetContext importCSVToSetContext) {
            if (SetText(csvField.Value)) { return PasteResult.Changed; }
            return PasteResult.Unchanged;
        }
    }
}
