namespace Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste
{
    /// <summary>
    /// Outcome of pasting (or importing) into a field or set. Callers write the two outcomes under
    /// several names: a paste that changed the value is Changed, also written Success, PASTE,
    /// PerformPaste and NotEqualPasted (OffSetField: "NotEqualPasted reports that the value
    /// changed; Pasted means it was already equal"); one that changed nothing is Unchanged, also
    /// written NoChange, NO_PASTE, Pasted and None (the initial value). Skip is a paste the field
    /// declined.
    /// </summary>
    public enum PasteResult
    {
        Unchanged,
        Changed,
        Skip,
        None = Unchanged,
        NoChange = Unchanged,
        NO_PASTE = Unchanged,
        Pasted = Unchanged,
        Success = Changed,
        PASTE = Changed,
        PerformPaste = Changed,
        NotEqualPasted = Changed,
    }
}
