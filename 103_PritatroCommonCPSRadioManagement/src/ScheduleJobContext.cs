namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The schedule job dialog's state: the job type chosen and the warning shown for it
    /// (ScheduleJobContextHandler).
    /// </summary>
    public class ScheduleJobContext : ContextBase
    {
        private ScheduledJobType type;

        public ScheduledJobType Type
        {
            get
            {
                return type;
            }
            set
            {
                if (value != type)
                {
                    type = value;
                    RaisePropertyChanged("Type");
                }
            }
        }

        public bool IsContainingUnprovisionedDevices { get; set; }
    }
}
