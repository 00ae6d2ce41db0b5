namespace Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar
{
    /// <summary>
    /// Where a progress run stands.
    /// </summary>
    public enum ProgressStatuses
    {
        New,
        Running,
        Paused,
        Completed
    }

    /// <summary>
    /// How a progress run ended; NonSuccess holds every outcome that stops the chain. Each value
    /// has its own bit, Unknown too, so that NonSuccess.HasFlag holds only for Failed and Canceled.
    /// </summary>
    [System.Flags]
    public enum ProgressRunningResults
    {
        Unknown = 1,
        Success = 2,
        Failed = 4,
        Canceled = 8,
        NonSuccess = Failed | Canceled
    }
}
