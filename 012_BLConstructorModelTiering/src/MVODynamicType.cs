namespace BL.Constructor.ModelTiering
{
    /// <summary>
    /// Whether a field's default depends on the radio's model, version and options (the
    /// IsDefaultValueMVODynamic attribute of DefaultValues); NotSupport where the data gives none.
    /// </summary>
    public enum MVODynamicType
    {
        NotSupport,
        DYNAMIC,
        FORCE_DYNAMIC,
    }
}
