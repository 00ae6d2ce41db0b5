using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The schedule job dialog's state when a job is scheduled to restore a device from one of its
    /// historical jobs: that job is kept with it.
    /// </summary>
    public class ScheduleRestoreJobContext : ScheduleJobContext
    {
        public ReadWriteJob RestoreJob { get; set; }
    }
}
