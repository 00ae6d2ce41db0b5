namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// </summary>
    public enum ClearDataStatus
    {
        Initialized,
        ShowConfirmDialog,
        ShowConfirmDialogFileStage,
        ShowConfirmDialogDBStage,
        DoneClearDBState,
        Completed,
    }
}
