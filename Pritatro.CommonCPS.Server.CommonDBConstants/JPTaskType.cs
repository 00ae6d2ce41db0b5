namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The kind of a task of a job profile (Task.TaskType). Only Recovery is named by a caller; no
    /// caller shows its number, so it is numbered in order.
    /// </summary>
    public enum JPTaskType
    {
        Recovery,
    }
}
