/*
 * Holds the schedule job dialog's state as properties the view binds to. Most setters go through
 * Set, which stores a value and raises PropertyChanged under the given name only when the value
 * really changes. IsExecuted works differently: it fires its own event on every assignment.
 * ConnectionMethod keeps the value it replaces. The five error texts decide HasError and are
 * cleared by CleanErrors after the base class clears its own errors.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The schedule job dialog's state: the job type chosen and the warning shown for it
    /// (ScheduleJobContextHandler); the window the job runs in, typed as date and time texts in
    /// the chosen time zone and kept in UTC once valid; and the number of deferrals a user may
    /// make. A change of a typed value raises PropertyChanged under its name, which runs the
    /// context's validator. The radios, connection method and job options the schedule job
    /// commands and batch operation read; the Is…Editable flags enable the dialog's options, the
    /// Is…Allowed flags keep what the radio list permits.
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
                // Assigning the type already held raises nothing, so a PropertyChanged for Type
                // always marks a real change of job type.
                if (value != type)
                {
                    type = value;
                    RaisePropertyChanged("Type");
                }
            }
        }

        public bool IsContainingUnprovisionedDevices { get; set; }

        /// <summary>
        /// The backing fields for the typed texts are strings rather than DateTime values, so text
        /// that does not parse yet can stay in its box while its message sits in the matching error
        /// field.
        /// </summary>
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

        /// <summary>
        /// The time zone goes through Set as well, so choosing a different zone raises
        /// PropertyChanged under its own name, just like a typed date or time.
        /// </summary>
        public TimeZoneInfo SelectedTimeZoneInfo { get => selectedTimeZoneInfo; set => Set(ref selectedTimeZoneInfo, value, "SelectedTimeZoneInfo"); }

        /// <summary>
        /// The start and end of the window in UTC; null while the typed text is not a valid time.
        /// </summary>
        public DateTime? UtcStartDate { get; set; }

        /// <summary>
        /// The UTC values are plain auto-properties that raise no PropertyChanged, so a binding to
        /// them does not refresh when they are set.
        /// </summary>
        public DateTime? UtcEndDate { get; set; }

        /// <summary>
        /// The number of deferrals as typed; UserDefersAllowed takes it once it parses.
        /// </summary>
        public string UIUserDefersAllowed { get => uiUserDefersAllowed; set => Set(ref uiUserDefersAllowed, value, "UIUserDefersAllowed"); }

        /// <summary>
        /// The parsed deferral count and its enable flag raise no notification either; only the
        /// typed text UIUserDefersAllowed does.
        /// </summary>
        public int UserDefersAllowed { get; set; }

        public bool UserDefersAllowedEnable { get; set; }

        /// <summary>
        /// Each error is a message string, and null or empty means the field is fine. Setting one
        /// raises PropertyChanged under its own name, so the view can show or hide that message.
        /// </summary>
        public string EndBeforeDateError { get => endBeforeDateError; set => Set(ref endBeforeDateError, value, "EndBeforeDateError"); }

        public string EndBeforeTimeError { get => endBeforeTimeError; set => Set(ref endBeforeTimeError, value, "EndBeforeTimeError"); }

        public string StartAfterDateError { get => startAfterDateError; set => Set(ref startAfterDateError, value, "StartAfterDateError"); }

        public string StartAfterTimeError { get => startAfterTimeError; set => Set(ref startAfterTimeError, value, "StartAfterTimeError"); }

        public string UserDefersAllowedError { get => userDefersAllowedError; set => Set(ref userDefersAllowedError, value, "UserDefersAllowedError"); }

        /// <summary>
        /// The event's type is the nested delegate declared just below, so a handler receives only
        /// the assigned bool, with no sender or EventArgs.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event BoolValueEventHandler boolValueChanaged;

        public delegate void BoolValueEventHandler(bool value);

        private bool isExecuted;

        /// <summary>
        /// Set once the command has run (false when the user stopped it); every assignment fires
        /// boolValueChanaged synchronously.
        /// </summary>
        public bool IsExecuted
        {
            get => isExecuted;
            // Unlike the other setters, this one has no equality check. The field is written
            // before the event is invoked, so a handler that reads IsExecuted sees the new value.
            set
            {
                isExecuted = value;
                boolValueChanaged?.Invoke(value);
            }
        }

        /// <summary>
        /// Radios is a plain property: replacing the collection raises no PropertyChanged, although
        /// the collection itself still reports adds and removes.
        /// </summary>
        public ObservableCollection<RadioBase> Radios { get; set; }

        public string Name { get; set; }

        private TransportPreference connectionMethod;

        /// <summary>
        /// The chosen connection; PreConnectionMethod keeps the one chosen before it.
        /// </summary>
        public TransportPreference ConnectionMethod
        {
            get => connectionMethod;
            set
            {
                if (value != connectionMethod)
                {
                    // The old value is saved before the field is overwritten; swapping these two
                    // lines would make PreConnectionMethod equal the new choice. For example,
                    // choosing A and then B leaves PreConnectionMethod A and ConnectionMethod B.
                    // Assigning B again changes nothing.
                    PreConnectionMethod = connectionMethod;
                    connectionMethod = value;
                    RaisePropertyChanged("ConnectionMethod");
                }
            }
        }

        /// <summary>
        /// Only the ConnectionMethod setter can change this, and it holds
        /// default(TransportPreference) until the first real change.
        /// </summary>
        public TransportPreference PreConnectionMethod { get; private set; }

        public ReadOnlyCollection<TimeZoneInfo> TimeZoneInfos { get; set; }

        private bool typeWriteNoSwitchover;
        private bool typeReadGenerateConfigurationOrTemplate;
        private bool typeReadGenerateConfigurationOrTemplateApplyToRadio;
        /// <summary>
        /// No range is kept for the switchover timer here: any int is stored, including zero and
        /// negative values.
        /// </summary>
        private int switchoverTimer;
        private bool suppressARSAfterSwitchover;
        private bool enableImmediateDeployment;

        public bool TypeWriteNoSwitchover { get => typeWriteNoSwitchover; set => Set(ref typeWriteNoSwitchover, value, "TypeWriteNoSwitchover"); }

        public bool TypeReadGenerateConfigurationOrTemplate { get => typeReadGenerateConfigurationOrTemplate; set => Set(ref typeReadGenerateConfigurationOrTemplate, value, "TypeReadGenerateConfigurationOrTemplate"); }

        public bool TypeReadGenerateConfigurationOrTemplateApplyToRadio { get => typeReadGenerateConfigurationOrTemplateApplyToRadio; set => Set(ref typeReadGenerateConfigurationOrTemplateApplyToRadio, value, "TypeReadGenerateConfigurationOrTemplateApplyToRadio"); }

        public int SwitchoverTimer { get => switchoverTimer; set => Set(ref switchoverTimer, value, "SwitchoverTimer"); }

        public bool SuppressARSAfterSwitchover { get => suppressARSAfterSwitchover; set => Set(ref suppressARSAfterSwitchover, value, "SuppressARSAfterSwitchover"); }

        public bool EnableImmediateDeployment { get => enableImmediateDeployment; set => Set(ref enableImmediateDeployment, value, "EnableImmediateDeployment"); }

        /// <summary>
        /// Each editability flag raises PropertyChanged under its own name, so a control's enabled
        /// state follows each change on its own.
        /// </summary>
        private bool isTypeReadEditable;
        private bool isTypeWriteEditable;
        private bool isTypeSwitchoverEditable;
        private bool isTypeFactoryResetEditable;
        private bool isTypeWriteNoSwitchoverEditable;
        private bool isTypeReadGenerateConfigurationOrTemplateEditable;
        private bool isTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable;
        private bool isSwitchoverTimerEditable;
        private bool isSuppressARSAfterSwitchoverEditable;
        private bool isConnectionMethodAnyEditable;
        private bool isConnectionMethodOTAEditable;
        private bool isConnectionMethodRRPEditable;
        private bool isConnectionMethodWiredEditable;

        public bool IsTypeReadEditable { get => isTypeReadEditable; set => Set(ref isTypeReadEditable, value, "IsTypeReadEditable"); }

        public bool IsTypeWriteEditable { get => isTypeWriteEditable; set => Set(ref isTypeWriteEditable, value, "IsTypeWriteEditable"); }

        public bool IsTypeSwitchoverEditable { get => isTypeSwitchoverEditable; set => Set(ref isTypeSwitchoverEditable, value, "IsTypeSwitchoverEditable"); }

        public bool IsTypeFactoryResetEditable { get => isTypeFactoryResetEditable; set => Set(ref isTypeFactoryResetEditable, value, "IsTypeFactoryResetEditable"); }

        public bool IsTypeWriteNoSwitchoverEditable { get => isTypeWriteNoSwitchoverEditable; set => Set(ref isTypeWriteNoSwitchoverEditable, value, "IsTypeWriteNoSwitchoverEditable"); }

        public bool IsTypeReadGenerateConfigurationOrTemplateEditable { get => isTypeReadGenerateConfigurationOrTemplateEditable; set => Set(ref isTypeReadGenerateConfigurationOrTemplateEditable, value, "IsTypeReadGenerateConfigurationOrTemplateEditable"); }

        public bool IsTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable { get => isTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable; set => Set(ref isTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable, value, "IsTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable"); }

        public bool IsSwitchoverTimerEditable { get => isSwitchoverTimerEditable; set => Set(ref isSwitchoverTimerEditable, value, "IsSwitchoverTimerEditable"); }

        public bool IsSuppressARSAfterSwitchoverEditable { get => isSuppressARSAfterSwitchoverEditable; set => Set(ref isSuppressARSAfterSwitchoverEditable, value, "IsSuppressARSAfterSwitchoverEditable"); }

        public bool IsConnectionMethodAnyEditable { get => isConnectionMethodAnyEditable; set => Set(ref isConnectionMethodAnyEditable, value, "IsConnectionMethodAnyEditable"); }

        public bool IsConnectionMethodOTAEditable { get => isConnectionMethodOTAEditable; set => Set(ref isConnectionMethodOTAEditable, value, "IsConnectionMethodOTAEditable"); }

        public bool IsConnectionMethodRRPEditable { get => isConnectionMethodRRPEditable; set => Set(ref isConnectionMethodRRPEditable, value, "IsConnectionMethodRRPEditable"); }

        public bool IsConnectionMethodWiredEditable { get => isConnectionMethodWiredEditable; set => Set(ref isConnectionMethodWiredEditable, value, "IsConnectionMethodWiredEditable"); }

        /// <summary>
        /// The Allowed flags are plain properties, so changing one does not refresh the view by
        /// itself.
        /// </summary>
        public bool IsConnectionMethodRRPAllowed { get; set; }

        public bool IsConnectionMethodWiredAllowed { get; set; }

        public bool IsTypeReadGenerateConfigurationOrTemplateAllowed { get; set; }

        /// <summary>
        /// The read option's editability saved while OTA is chosen; null when nothing is saved.
        /// </summary>
        public bool? ReadEnableTemp { get; set; }

        public bool IsOTAPAlwayDisable { get; set; }

        public bool HasRRPDevice { get; set; }

        public bool IsRRPReadEnable { get; set; }

        public bool IsRRPAppLicensePurchased { get; set; }

        public bool IsWriteProtected { get; set; }

        public bool IsSingleRadioOperation { get; set; }

        public bool IsFirmwareRecoverJob { get; set; }

        public bool IsSynchronizationRead { get; set; }

        public bool IsUserCertUninstallAllChecked { get; set; }

        public bool IsSysCertDisableAllChecked { get; set; }

        public bool IsSysCertEnableAllChcked { get; set; }

        public byte[] UEFileContent { get; set; }

        /// <summary>
        /// Run on each radio before it is validated for the job; it may change IsWriteProtected.
        /// </summary>
        public Action<Pritatro.CommonCPS.Server.EntityModel.Radio> ScheduleJobPreChecking { get; set; }

        /// <summary>
        /// The job a single radio operation started.
        /// </summary>
        public Pritatro.CommonCPS.Server.EntityModel.BatchOperationJobContainer JobContainer { get; set; }

        /// <summary>
        /// True while a typed date, time or deferral count has an error.
        /// </summary>
        public bool HasError()
        {
            // String concatenation treats null as empty, so the result is empty only when all five
            // errors are null or empty. For example, null, null, "Invalid date", null, null join
            // to "Invalid date", which gives true.
            return !string.IsNullOrEmpty(EndBeforeDateError + EndBeforeTimeError + StartAfterDateError + StartAfterTimeError + UserDefersAllowedError);
        }

        public override void CleanErrors()
        {
            // The base errors are cleared first, then the five field errors. Each field error that
            // held text raises PropertyChanged as it becomes null, while those already null raise
            // nothing.
            base.CleanErrors();
            EndBeforeDateError = null;
            EndBeforeTimeError = null;
            StartAfterDateError = null;
            StartAfterTimeError = null;
            UserDefersAllowedError = null;
        }

        private void Set<T>(ref T field, T value, string propertyName)
        {
            // The static Equals call takes a null on either side without throwing and compares
            // strings by content, so retyping the same text raises nothing.
            if (!Equals(field, value))
            {
                // The field is written before the event is raised, so handlers, the validator
                // among them, read the new value.
                field = value;
                RaisePropertyChanged(propertyName);
            }
        }
    }
}
