namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The user's choice when leaving the query editor with changes.
    /// </summary>
    public enum LeaveQueryEditorOption
    {
        Save,
        SaveAs,
        DonotSave
    }
}
