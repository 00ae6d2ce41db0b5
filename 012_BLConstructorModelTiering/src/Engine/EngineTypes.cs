using System;

namespace BL.Constructor.ModelTiering.Engine
{
    /// <summary>
    /// What a condition depends on, as flags combined over its symbols: options, model numbers,
    /// versions, product families, anything else. The two operations mark record set visibility
    /// that forces the maximum to 0 or clears the set. No data shows the numbers: bits in order.
    /// </summary>
    [Flags]
    public enum ConditionType
    {
        None = 0,
        ControlByOption = 1 << 0,
        ControlByModel = 1 << 1,
        ControlByVersion = 1 << 2,
        ControlByProductFamily = 1 << 3,
        ControlByOther = 1 << 4,
        ENFORCE_MAX_0_OPERATION = 1 << 5,
        CLEAR_RECORDSET_OPERATION = 1 << 6,
    }

    /// <summary>
    /// The results of CModelTieringData that SetPropertyValue may overwrite. Some callers spell
    /// three of them otherwise; those spellings name the same members.
    /// </summary>
    public enum PropertyName
    {
        IsVisible,
        HasVisiblity,
        DefaultValue,
        DefaultValuesPerRecords,
        RemovedRangeSections,
        PossibleFPSDefaultValue,
        MaxLength,
        MaxValue,
        MinValue,
        ResetToDefault,
        StepValue,
        ValueList,
        ValueListCPValue,
        RangeSections,
        IsPossbileMVODynamic,
        IsDefaultValueMVODynamic,
        IsContainResetToDefaultNode,
        TieredoutByOptions,
        ConditionTypes,
        HasVisibility = HasVisiblity,
        IsTieredByOptions = TieredoutByOptions,
        IsContainResetToDefaultNodes = IsContainResetToDefaultNode,
    }

    /// <summary>
    /// The tiering data of one field or record set that an engine looked up (CModelTieringData).
    /// No caller uses it through this interface, so it names no members.
    /// </summary>
    public interface ITornevanModelTieringData
    {
    }
}
