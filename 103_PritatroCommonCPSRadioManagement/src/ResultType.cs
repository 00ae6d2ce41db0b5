namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Result of a spell check of one field. Callers write the passing result both as Pass and
    /// as Passed: one member under two names.
    /// </summary>
    public enum ResultType
    {
        Fail,
        Pass,
        Passed = Pass,
        NotSatisfied,
    }
}
