/*
 * Declares the reference field contract. Value, Default and DefaultOriginal are strings, and the
 * chosen record is exposed as SelRecord. The field can hold either a reference to a record or a
 * prepended value drawn from PrependKeyValueList. Validity checks return bool and take either a
 * record or a prepend value.
 */
using System.Collections.Generic;

namespace BL.Core.Interface
{
    /// <summary>
    /// A field that refers to a record of another set (or holds one of its prepended values);
    /// BLRefField is its implementation.
    /// </summary>
    public interface IRefField : IField
    {
        string Value { get; set; }
        string Default { get; set; }
        string DefaultOriginal { get; }
        IRecord SelRecord { get; }
        string CurReferSetType { get; set; }
        string RecSetPath { get; }
        IList<string> AvaiRefSetTypeLst { get; }
        IList<string> AvaiRefSetTypeLstOriginal { get; set; }
        bool GlobalRefer { get; set; }
        bool IsRerferPool { get; }
        IRefField MasterField { get; }
        IList<string> MasterFieldPath { get; set; }
        string ResetReferenceTo { get; set; }
        IList<IRecord> AllAvailableRecords { get; }
        IList<IRecord> AllUISelectableRecords { get; }

        /// <summary>
        /// PrependKeys is an IList and UniquePrependKeys an ISet, so only the first can hold a key
        /// more than once.
        /// </summary>
        bool IsValuePrepend { get; }
        IList<KeyValuePair<int, ValueChoiceInfo>> PrependKeyValueList { get; set; }
        IList<string> PrependKeys { get; }
        ISet<string> UniquePrependKeys { get; }
        bool IsCurValuePrependValue { get; }
        bool IsCurValueIsInvalidIndex { get; }
        bool isCurValueSelRecodUnAvailable { get; }
        bool IsCurDefaultValuePrependValue();
        void RefreshPrependKeysCache();

        IReadOnlyList<ConsMethodInfo> ConValidSelRecord { get; }
        IReadOnlyList<ConsMethodInfo> ConValidPrependValue { get; }
        bool ValidateAvailableRecord(IRecord record);
        bool ValidatePrependItem(string prependValue);
        bool CanSetValueAccordingToCurContext(string newValue);
        bool TryParseStringValueToValue(string strValue, out string tValue);
        /// <summary>
        /// Unlike IStrField.ForceSetValue, this takes the set type along with the value, so
        /// CurReferSetType and Value are given in one call.
        /// </summary>
        void ForceSetValue(string newCurReferSetType, string newValue);
        void ResetReference(bool forceToDefault);
    }
}
