namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The user's choice when leaving a configuration with changes.
    /// </summary>
    public enum LeaveConfigurationOptions
    {
        Save,
        DoNotSave,
        SaveAndLeave
    }
}
