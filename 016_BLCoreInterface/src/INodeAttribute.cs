using System.Collections.Generic;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;

namespace BL.Core.Interface
{
    /// <summary>
    /// Common contract for every field type. Each subtype adds Value and Default of its own type,
    /// so untyped access goes through GetFieldValue and SetFieldValue.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface IField : INode
    {
        bool Editable { get; set; }
        // Generic implementations for CPS use only
        // Unpacked/unedited fields are not editable.
        // When a edit started, it's availability is defined by context
        bool UIEditable { get; } // Editable && Editable Constraints Overlay
        bool EditableOrignial { get; }
        /// <summary>
        /// What this means is: whether the underline field was the MVO field based on range check. 
        /// when it's value is set to true indicates that the field was forced to be MVO dynamic because of the invalid value. but we will still check to it's 
        /// range later.
        /// 
        /// </summary>
        bool IsMVODynamic
        {
            get;
            set;
        }

        bool IsForceMVODynamic { get; set; }

        //This imples whether or not this field has multi mvo default value based on it's value
        bool IsPossbileMVODynamic
        {
            get;
            set;
        }

        Dictionary<int,List<string>> PossbileFPSDefaultValue
        {
            get;
            set;
        }

        //This field indicates whether or not this field's default value is sensitive to it's 
        //'WeakTypeTieredOut' status. For some MVO field that depends on other sets, we need to 
        //reload it's default value after these field are 'in'. This field is for this purpose.
        //It's only meaningful to MVO field. Other fields should have this set to false.
        bool IsDefaultSensitiveIfTieredOut
        {
            get;
            set;
        }

        bool UseMVODefault { get; set; }

        // CPS only
        bool IsKeyField { get; set; }

        //Gets a value indicating whether Value equals default value.
        bool IsValueKeyFieldDefault { get; }

        bool IsLimitedKeyField { get; set; }

        bool IsNonCPSField { get; set; }
        bool IsNonCPSFieldIfTieredOut { get; set; }

        bool CurValueIsDefaultValue { get; }

        
        //When a field becomes MVO dynamic because of an invalid value, it should have an mvo default corresponding to that invalid value.
        //This attribute holds the mvo defaults corresponding to the different invalid values.
        List<string> PossibleMVODefaultValueList
        {
            get;
            set;
        }
        /// <summary>
        /// it's a culture insensitive hidden representation of the value;
        /// in some cases,like the reference field in the mix range/list field, the default value is culture sensitive, we must
        /// using this property to save the default value;
        /// </summary>
        string StrValueCultureInsensitive { get; }

        //Some field will expand when another field's value is in fixed list,
        //such as track field's value 'ByUserData' will expand 'Track password field',we named this responsive field as
        //'expander field'.
        string ExpanderName { get; set; }

        List<DefaultValuePerRecordObj> DefaultValuePerRecords { get; set; }

        //A mapping table of all possible values and the corresponding ranges is worked out,
        //so as to check which range the field's value belongs to as well.
        bool ForceValueInRange { get; set; }

        //This is used in pack where a default value of MVO dynamic type
        //with product family potential is blocked from attri 'PackPBAUsed'.
        //With this set block as true, if the same field gets value with other default value during unpack, or during pack the field's value is set to 
        //other value, the blocked will be removed.
        //This attribute helps to record which produce family the block is from, so that the block
        //only applied to the corresponding product family
        ProductFamily PackUsedProductFamily { get; set; }

        bool CopyProtected { get; set; }

        #region Constraint API
        /// <summary>
        /// Members typed as a list can hold several ConsMethodInfo entries, and the others hold
        /// one. ConEditable and ConPreCheck4SetValue are lists.
        /// </summary>
        IReadOnlyList<ConsMethodInfo> ConEditable { get; }
        ConsMethodInfo ConWeakTypeTieredOut { get; }
        ConsMethodInfo ConPassiveValueSetter { get; }
        IReadOnlyList<ConsMethodInfo> ConPreCheck4SetValue { get; }
        ConsMethodInfo ConValueConvertBack { get; }
        ConsMethodInfo ConDefaultValue { get; }
        ConsMethodInfo ConValueMask { get; }
        #endregion Constraint API
        #region Weak Typed VO

        /// <summary>
        /// IsWeakTypeTieredOut has no setter, unlike TieredOut on INode.
        /// </summary>
        bool IsWeakTypeTieredOut { get; }

        #endregion Weak Typed VO
        #region Interface with UI

        /// <summary>
        /// CPValue is typed object. ElementAttri.CPVALUE holds the same name as a string.
        /// </summary>
        object CPValue { get; set; }
        
        #endregion Interface with UI


        bool IsResettable { get; set; }//for view use.
        void Reset(); // Just convert current valid data to base level
        bool CanReset();
        void Reset(bool force);
        /// <summary>
        /// Both the internal and the plain accessor pairs use object, so a caller has to cast the
        /// result to the field's own value type.
        /// </summary>
        object GetFieldInternalValue();
        object GetFieldValue();
        void SetFieldValue(object val);
        void SetFieldInternalValue(object val);

        bool MVOApplicable { get; }
        bool IsAskProtected { get; set; }
    }

    /// <summary>
    /// Values are strings. ValidChoices is a plain string array, while AllChoices carries
    /// ValueChoiceInfo entries.
    /// </summary>
    public interface IListField : IField
    {
        ValueChoiceInfo[] AllChoices { get; }
        string[] ValidChoices { get; }
        string Default { get; set; }
        string DefaultOriginal { get; }
        string Value { get; set; }
        IList<KeyValuePair<int, ValueChoiceInfo>> ValueChoiceMap { get; set; }
        IReadOnlyList<ConsMethodInfo> ConValidChoiceItemValue { get; }
        /// <summary>
        /// Try pattern. The bool reports whether parsing worked, and the out parameter carries the
        /// parsed value.
        /// </summary>
        bool TryParseStringValueToValue(string strValue, out string sValue);
        bool UIValidateChoiceItem(string itemValue);
    }

    public interface IBoolField : IField
    {
        bool Value { get; set; }
        bool Default { get; set; }
        bool DefaultOriginal { get; }
        bool TryParseStringValueToValue(string strValue, out bool vValue);
    }
    /// <summary>
    /// Shared by IDecimalField and IIntegerField, so code can test for a numeric field without
    /// knowing its value type.
    /// </summary>
    public interface INumericField : IField
    {
        bool IsCustomRange { get; set; }
        ConsMethodInfo ConStepConstraint { get; }
    }
    /// <summary>
    /// Min, Max and Step each have an Original counterpart. Here Step is settable and RangeSection
    /// is read-only; IIntegerField has it the other way round.
    /// </summary>
    public interface IDecimalField : INumericField
    {
        decimal Value
        {
            get;
            set;
        }

        decimal Default
        {
            get;
            set;
        }

        decimal DefaultOriginal
        {
            get;
        }

        decimal Min
        {
            get;
        }

        decimal MinOriginal
        {
            get;
        }

        decimal Max
        {
            get;
        }

        decimal MaxOriginal
        {
            get;
        }

        decimal Step
        {
            get;
            set;
        }

        decimal StepOriginal
        {
            get;
        }

        decimal[][] RangeSection
        {
            get;
        }

        decimal[][] RangeSectionOriginal
        {
            get;
        }

        IList<KeyValuePair<decimal, string>> CustomValueChoiceMap
        {
            get;
        }
        IList<KeyValuePair<decimal, ValueChoiceInfo>> CustomValueChoiceMapData
        {
            get;
            set;
        }

        bool TryParseStringValueToValue(string strValue, out decimal dValue);

        /// <summary>
        /// SetFieldRange is the only member here that changes RangeSection and Step together,
        /// because RangeSection has no setter on this interface.
        /// </summary>
        void SetFieldRange(decimal[][] rangeSection, decimal step);
    }

    /// <summary>
    /// Mirrors IDecimalField with int values. Step is read-only here, and RangeSection can be
    /// assigned directly.
    /// </summary>
    public interface IIntegerField : INumericField
    {
        int Value { get; set; }
        int Default { get; set; }
        int DefaultOriginal { get; }
        int Min { get; }
        int MinOriginal { get; }
        int Max { get; }
        int MaxOriginal { get; }
        int Step { get; }
        int StepOriginal { get; }
        int[][] RangeSection { get; set; }
        int[][] RangeSectionOriginal { get; }
        /// <summary>
        /// CustomValueChoiceMap is read-only, while CustomValueChoiceMapData can be assigned. Both
        /// are keyed by int, the field's value type.
        /// </summary>
        IList<KeyValuePair<int, string>> CustomValueChoiceMap { get; }
        IList<KeyValuePair<int, ValueChoiceInfo>> CustomValueChoiceMapData
        {
            get;
            set;
        }

        bool TryParseStringValueToValue(string strValue, out int iValue);
        void SetFieldRange(int[][] rangeSection, int step);
    }

    /// <summary>
    /// Uses BinValue and BinDefault as byte arrays instead of the Value and Default pair the other
    /// field types have.
    /// </summary>
    public interface IBinaryField : IField
    {
        Byte[] BinValue { get; set; }
        Byte[] BinDefault { get; set; }
    }
}
