namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Filter of the spell check results view (Filters parses it from its name).
    /// </summary>
    public enum SpellCheckResultsFilterOption
    {
        All,
        Error,
        Warning,
        OutOfSpecification,
        WithinSpecification,
    }
}
