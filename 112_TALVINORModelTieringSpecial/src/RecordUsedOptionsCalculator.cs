/*
 * Walks one record and gathers the options its contents need, keyed by each node's full name, and
 * returns them as mismatch details. Calculate first checks the record's own record set and then
 * each child. Ref and list fields are matched against the enabled values of their minimal-option
 * definition. A field whose value differs from its disabled value adds that definition's options,
 * and app-license fields add options computed from their value. Nested record sets run a new
 * calculator on each child record and re-add its options under that record's name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using BL.Utility;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Calculates the options used by a record and its children.
    /// </summary>
    internal class RecordUsedOptionsCalculator
    {
        private const string LoggerName = "Constructor_Logger";

        private readonly IRecord record;
        /// <summary>
        /// Collects options across all handlers and is never reset, so calling Calculate twice on
        /// one instance adds everything to the same collection again.
        /// </summary>
        private readonly RecordUsedOptions usedOptions = new RecordUsedOptions();

        public RecordUsedOptionsCalculator(IRecord record)
        {
            this.record = record;
        }

        /// <summary>
        /// Calculate the used options of the record.
        /// </summary>
        /// <returns>the used options per node</returns>
        public IOptionMismatchDetails Calculate()
        {
            // The record's own record set is checked first, and its options are recorded under the
            // record set's full name, not the record's.
            HandleSelfRecord();
            foreach (INode child in record.Children)
            {
                if (child is IRefField refField)
                {
                    HandleRefField(refField);
                }
                else if (child is IListField listField)
                {
                    HandleListField(listField);
                }

                // This second chain is independent of the first, so ref and list fields also get
                // the reset and app-license checks.
                if (child is IField field)
                {
                    HandleResetField(field);
                    HandleAppLicenseField(field);
                }
                else if (child is IRecSet recSet)
                {
                    HandleRecSet(recSet);
                }
            }

            return usedOptions.OptionMismatchDetails;
        }

        private void HandleAppLicenseField(IField field)
        {
            if (!AppOptionCalculator.IsAppOptionField(field.Name))
            {
                return;
            }

            string fieldValue;
            ProductFamily? family = null;
            // Only decimal fields pass a product family; the invariant culture keeps the separator
            // a dot, so 2.5 becomes "2.5".
            if (field is IDecimalField decimalField)
            {
                fieldValue = decimalField.Value.ToString(CultureInfo.InvariantCulture);
                family = field.ResideProductFamily;
            }
            else if (field is IListField listField)
            {
                fieldValue = listField.Value;
            }
            else
            {
                // string.Format turns a null field value into an empty string.
                fieldValue = string.Format(CultureInfo.InvariantCulture, "{0}", field.GetFieldValue());
            }

            List<MinimalOption> appOptions = AppOptionCalculator.GetAppOptionsOfField(field.Name, fieldValue, family);
            string nodeFullName = field.FullName;
            foreach (MinimalOption option in appOptions)
            {
                // App options are added one at a time without their dependent options, unlike the
                // other handlers.
                AddOneUsedOption(nodeFullName, option);
            }
        }

        private void HandleRefField(IRefField refField)
        {
            string nodeFullName = refField.FullName;
            OptionField optionField = MinimalOptionsAccessor.Instance.GetMinimalOptionField(refField.Name);
            // Nothing is recorded when the field has no option definition or no current referenced
            // set type.
            if (optionField == null || string.IsNullOrEmpty(refField.CurReferSetType))
            {
                return;
            }

            // Matching is case-insensitive, and only the first enabled value equal to the set type
            // counts.
            OptionValue optionValue = optionField.EnabledValues.FirstOrDefault(x => string.Equals(x.Value, refField.CurReferSetType, StringComparison.OrdinalIgnoreCase));
            if (optionValue != null)
            {
                AddUsedOptions(nodeFullName, optionValue.MinimalOptions);
                BlLogManager.GetLogger(LoggerName).Debug(FormattableString.Invariant($"[{nameof(RecordUsedOptionsCalculator)}] [{nodeFullName}]: The value <{refField.CurReferSetType}> isn't allowed when the feature is disabled."), null);
            }
        }

        private void HandleListField(IListField listField)
        {
            OptionField optionField = MinimalOptionsAccessor.Instance.GetMinimalOptionField(listField.Name);
            if (optionField == null)
            {
                return;
            }

            string nodeFullName = listField.FullName;
            // The list value is compared case-insensitively, and only the first matching enabled
            // value adds its options.
            OptionValue optionValue = optionField.EnabledValues.FirstOrDefault(x => string.Equals(x.Value, listField.Value, StringComparison.OrdinalIgnoreCase));
            if (optionValue != null)
            {
                AddUsedOptions(nodeFullName, optionValue.MinimalOptions);
                BlLogManager.GetLogger(LoggerName).Debug(FormattableString.Invariant($"[{nameof(RecordUsedOptionsCalculator)}] [{nodeFullName}]: The value <{listField.Value}> isn't allowed when the feature is disabled."), null);
            }
        }

        private void HandleResetField(IField field)
        {
            OptionField optionField = MinimalOptionsAccessor.Instance.GetMinimalOptionField(field.Name);
            if (optionField == null)
            {
                return;
            }

            string nodeFullName = field.FullName;
            string fieldValue = string.Format(CultureInfo.InvariantCulture, "{0}", field.GetFieldValue());
            // Options are recorded when the value differs case-insensitively from the disabled
            // value. For example, a disabled value "0" and a field value "1" record the options,
            // while "0" does not. A definition with no disabled value adds nothing.
            if (optionField.DisabledValue != null && !string.Equals(fieldValue, optionField.DisabledValue.Value, StringComparison.OrdinalIgnoreCase))
            {
                AddUsedOptions(nodeFullName, optionField.DisabledValue.MinimalOptions);
                BlLogManager.GetLogger(LoggerName).Debug(FormattableString.Invariant($"[{nameof(RecordUsedOptionsCalculator)}] [{nodeFullName}]: The value <{fieldValue}> isn't the default <{optionField.DisabledValue.Value}>."), null);
            }
        }

        private void HandleSelfRecord()
        {
            string nodeFullName = record.RecSet.FullName;
            OptionRecset optionRecset = MinimalOptionsAccessor.Instance.GetMinimalOptionRecordSet(record.RecSet.Name);
            if (optionRecset != null)
            {
                AddUsedOptions(nodeFullName, optionRecset.MinimalOptions);
                BlLogManager.GetLogger(LoggerName).Debug(FormattableString.Invariant($"[{nameof(RecordUsedOptionsCalculator)}] [{nodeFullName}] shall not exist if the feature is disabled."), null);
            }
        }

        private void HandleRecSet(IRecSet recSet)
        {
            // Each child record is calculated recursively by its own calculator, so the depth
            // follows the nesting of record sets.
            foreach (IRecord childRecord in recSet)
            {
                string nodeFullName = childRecord.FullName;
                // The child's result is rebuilt as family and tag pairs, dropping which node used
                // each option. Re-adding them below also appends their dependents once more.
                IEnumerable<MinimalOption> childOptions = new RecordUsedOptionsCalculator(childRecord).Calculate().UsedOptions.OptionsList
                    .Select(x => new MinimalOption { Family = x.OptionProductFamily, Option = x.OptionTag });
                if (childOptions.Any())
                {
                    AddUsedOptions(nodeFullName, childOptions);
                    BlLogManager.GetLogger(LoggerName).Debug(FormattableString.Invariant($"[{nameof(RecordUsedOptionsCalculator)}] [{nodeFullName}] shall not exist if the feature is disabled."), null);
                }
            }
        }

        /// <summary>
        /// This adds the options together with their dependents, while AddOneUsedOption below adds
        /// a single option only.
        /// </summary>
        private void AddUsedOptions(string nodeFullName, IEnumerable<MinimalOption> addOptions)
        {
            usedOptions.AddUsedOptions(nodeFullName, addOptions);
        }

        private void AddOneUsedOption(string nodeFullName, MinimalOption option)
        {
            usedOptions.AddOneUsedOption(nodeFullName, option);
        }
    }
}
