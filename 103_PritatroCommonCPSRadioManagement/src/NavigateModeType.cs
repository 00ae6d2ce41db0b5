namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The view a spell check result navigates to. Numbered in order of first use.
    /// </summary>
    public enum NavigateModeType
    {
        ConfigureationEditor,
        SetEditor,
        CloneSetDialog,
        ErrorDialog,
        RCM,
        Tuning,
    }
}
