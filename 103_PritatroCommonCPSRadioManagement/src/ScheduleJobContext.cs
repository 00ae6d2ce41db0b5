using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The schedule job dialog's state: the job type chosen and the warning shown for it
    /// (ScheduleJobContextHandler); the window the job runs in, typed as date and time texts in
    /// the chosen time zone and kept in UTC once valid; and the number of deferrals a user may
    /// make. A change of a typed value raises PropertyChanged under its name, which runs the
    /// context's validator.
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

        private string endBeforeDate;
        private string endBeforeTime;
        private string startAfterDate;
        private string startAfterTime;
        private TimeZoneInfo selectedTimeZoneInfo;
        private string uiUserDefersAllowed;
        private string endBeforeDateError;
        private string endBeforeTimeError;
        private string startAfterDateError;
        private string startAfterTimeError;
        private string userDefersAllowedError;

        public string EndBeforeDate { get => endBeforeDate; set => Set(ref endBeforeDate, value, "EndBeforeDate"); }

        public string EndBeforeTime { get => endBeforeTime; set => Set(ref endBeforeTime, value, "EndBeforeTime"); }

        public string StartAfterDate { get => startAfterDate; set => Set(ref startAfterDate, value, "StartAfterDate"); }

        public string StartAfterTime { get => startAfterTime; set => Set(ref startAfterTime, value, "StartAfterTime"); }

        public TimeZoneInfo SelectedTimeZoneInfo { get => selectedTimeZoneInfo; set => Set(ref selectedTimeZoneInfo, value, "SelectedTimeZoneInfo"); }

        /// <summary>
        /// The start and end of the window in UTC; null while the typed text is not a valid time.
        /// </summary>
        public DateTime? UtcStartDate { get; set; }

        public DateTime? UtcEndDate { get; set; }

        /// <summary>
        /// The number of deferrals as typed; UserDefersAllowed takes it once it parses.
        /// </summary>
        public string UIUserDefersAllowed { get => uiUserDefersAllowed; set => Set(ref uiUserDefersAllowed, value, "UIUserDefersAllowed"); }

        public int UserDefersAllowed { get; set; }

        public bool UserDefersAllowedEnable { get; set; }

        public string EndBeforeDateError { get => endBeforeDateError; set => Set(ref endBeforeDateError, value, "EndBeforeDateError"); }

        public string EndBeforeTimeError { get => endBeforeTimeError; set => Set(ref endBeforeTimeError, value, "EndBeforeTimeError"); }

        public string StartAfterDateError { get => startAfterDateError; set => Set(ref startAfterDateError, value, "StartAfterDateError"); }

        public string StartAfterTimeError { get => startAfterTimeError; set => Set(ref startAfterTimeError, value, "StartAfterTimeError"); }

        public string UserDefersAllowedError { get => userDefersAllowedError; set => Set(ref userDefersAllowedError, value, "UserDefersAllowedError"); }

        public override void CleanErrors()
        {
            base.CleanErrors();
            EndBeforeDateError = null;
            EndBeforeTimeError = null;
            StartAfterDateError = null;
            StartAfterTimeError = null;
            UserDefersAllowedError = null;
        }

        private void Set<T>(ref T field, T value, string propertyName)
        {
            if (!Equals(field, value))
            {
                field = value;
                RaisePropertyChanged(propertyName);
            }
        }
    }
}
