namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The job type chosen in the schedule job dialog (ScheduleJobContext.Type). The dialog's
    /// options compare the type's name with "Read", "Switchover", "Write" and "FactoryReset"
    /// (ScheduledJobTypeToBoolConverter), so each type has one name only. No caller shows their
    /// numbers, so they are numbered in order. Restore writes a radio's historical codeplug
    /// (ScheduleRestoreJobContext).
    /// </summary>
    public enum ScheduledJobType
    {
        Read,
        Switchover,
        Write,
        FactoryReset,
        ApplyExisting,
        Refresh,
        DownloadWithoutSwitchover,
        Restore,
    }
}
