namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// </summary>
    public enum JobContainerStatus
    {
        Pending,
        Created,
        Running,
        Performed,
        Failed,
        Cancelled,
        Scheduled,
        Expired,
        Downloaded,
        Queue,
        Finished,
        Canceled,
        Completed,
        Ready,
        New,
    }
}
