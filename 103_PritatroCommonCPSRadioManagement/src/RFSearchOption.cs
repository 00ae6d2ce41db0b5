namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Where a configuration search looks: field names, field values or both.
    /// </summary>
    public enum RFSearchOption
    {
        SearchBoth,
        SearchFiledNames,
        SearchFiledValues,
    }
}
