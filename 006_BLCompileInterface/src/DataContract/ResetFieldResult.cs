namespace BL.Compile.Interface.DataContract
{
    /// <summary>
    /// Outcome of setting a field to a value or resetting it to its default: unchanged, changed,
    /// changed to the default; or, where the caller reports pass or fail, succeeded, failed or out
    /// of bound. Nothing shows the numbers, so they are numbered in order.
    /// </summary>
    public enum ResetFieldResult
    {
        Changed,
        Unchanged,
        ChangedToDefault,
        OutOfBound,
        Succeeded,
        Failed,
    }
}
