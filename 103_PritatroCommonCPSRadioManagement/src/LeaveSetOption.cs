namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The user's choice when leaving a set with changes.
    /// </summary>
    public enum LeaveSetOption
    {
        SaveAsExistingSet,
        SaveAsNewSet,
        Discard
    }
}
