/*
 * Base for commands that open the schedule-job dialog for a set of selected radios. CanExecute
 * gates on the radio-central role, a non-empty selection and each radio's job status. ExecuteCmd
 * clones the selection, fills the shared Context and shows the dialog with it. InitializeContext
 * fixes the connection method and the time zones, lets the subclass adjust the context, then
 * chooses a default job type and sets which read and write options are editable.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public abstract class PrepareScheduleJobCommand : CommandBase
    {
        /// <summary>
        /// One context object lives as long as the command. Each execution rewrites some of its
        /// fields, so any field that this execution does not set keeps its value from the previous
        /// run.
        /// </summary>
        public ScheduleJobContext Context { get; } = new ScheduleJobContext();

        /// <summary>
        /// Subclass hook. It is called after Context.Radios is set and before the default job type
        /// is chosen.
        /// </summary>
        protected abstract void ChangeContextBasedOnRadioList(IList<RadioBase> radios);

        public override bool CanExecute(params object[] paras)
        {
            var rst = true;

            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed())
            {
                return false;
            }

            // The first argument must be a non-empty collection. Its items are cast to RadioBase,
            // so an element of another type throws.
            if (!(paras[0] is ICollection radioList) || radioList.Count == 0)
            {
                return false;
            }

            var radios = radioList.Cast<RadioBase>().ToList();
            if (!radios.Any())
            {
                rst = false;
            }

            // A single radio whose job status forbids a new job disables the command. The loop
            // keeps going, but the result stays false.
            foreach (var radio in radios)
            {
                if (!UIValidateService.CanCreateJob(radio.JobStatus))
                {
                    rst = false;
                }
            }

            return rst;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            IList<RadioBase> radioList = (paras[0] as ICollection).Cast<RadioBase>().ToList();
            // The context receives the Clone results rather than the selected radio objects
            // themselves.
            var radios = radioList.Select(d => d.Clone() as RadioBase).ToList();
            this.InitializeContext(radios);
            Interaction.ShowScheduleJobDialog(this.Context);
            return null;
        }

        protected virtual void InitializeContext(IList<RadioBase> radios)
        {
            Context.ConnectionMethod = TransportPreference.WiredOrOTA;
            Context.IsTypeReadEditable = true;
            var local = TimeZoneInfo.Local;
            var remote = new List<TimeZoneInfo>();
            var allTiemZones = TimeZoneInfo.GetSystemTimeZones();

            // Every system time zone except the local one is offered as a remote choice; the local
            // zone is set separately as the selection below.
            foreach (TimeZoneInfo info in allTiemZones)
            {
                if (info != local)
                {
                    remote.Add(info);
                }
            }

            Context.TimeZoneInfos = new ReadOnlyCollection<TimeZoneInfo>(remote);
            // Clearing the cached time zone data means the TimeZoneInfo.Local read just below is
            // fetched again.
            TimeZoneInfo.ClearCachedData();

            Context.SelectedTimeZoneInfo = TimeZoneInfo.Local;
            Context.Radios = new ObservableCollection<RadioBase>(radios);
            this.ChangeContextBasedOnRadioList(radios);
            // The default type is chosen after the subclass hook has run. The hook therefore
            // cannot see the type, but an override of GetDefaultScheduleJobType sees the full
            // radio list.
            ScheduledJobType defaultType = this.GetDefaultScheduleJobType(radios);
            this.InitContextBasedOnDefaultJobType(defaultType);
        }

        protected virtual void InitContextBasedOnDefaultJobType(ScheduledJobType defaultType)
        {
            Context.Type = defaultType;
            // The defer count starts at -1, in both its numeric and its text form, and both the
            // defer and immediate-deployment options start off.
            Context.UserDefersAllowed = -1;
            Context.UIUserDefersAllowed = (-1).ToString();
            Context.UserDefersAllowedEnable = false;
            Context.EnableImmediateDeployment = false;
            // Read makes the write option non-editable and leaves only the
            // generate-configuration-or-template choice editable, unchecked. Write makes the write
            // option editable and locks both read-generate choices off. Any other type leaves
            // these flags as they were.
            if (defaultType == ScheduledJobType.Read)
            {
                Context.IsTypeWriteEditable = false;
                Context.IsTypeReadGenerateConfigurationOrTemplateEditable = true;
                Context.TypeReadGenerateConfigurationOrTemplate = false;
                Context.IsTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable = false;
                Context.TypeReadGenerateConfigurationOrTemplateApplyToRadio = false;
            }
            else if (defaultType == ScheduledJobType.Write)
            {
                Context.IsTypeWriteEditable = true;
                Context.IsTypeReadGenerateConfigurationOrTemplateEditable = false;
                Context.IsTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable = false;
                Context.TypeReadGenerateConfigurationOrTemplate = false;
                Context.TypeReadGenerateConfigurationOrTemplateApplyToRadio = false;
            }
        }

        protected virtual ScheduledJobType GetDefaultScheduleJobType(IList<RadioBase> radios)
        {
            // With the Evolve PAC identifier the default is Write, whatever the radios are.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.Evolve)
            {
                return ScheduledJobType.Write;
            }

            var workConfigurationNulls = radios.Count(d => d.WorkingConfigurationUuid == null);
            var workTemplateNulls = radios.Count(d => d.WorkingTemplateUuid == null);
            var numberOfRadios = radios.Count;
            var statusUnknowns = radios.Any(r => r.RadioStatus == RadioStatus.RadioStatusUnknown);
            var hasOutOfSync = radios.Any(d => d.IsOutOfSync.GetValueOrDefault());

            // Read is chosen when no radio has a working configuration or template, when any
            // radio's status is unknown, or when any radio is out of sync. Example: three radios
            // with neither UUID give 3 == 3 on both counts, so Read. If one of them has a
            // template, the counts are 3 and 2, and with no unknown or out-of-sync radio the
            // result is Write. An empty list gives Read, since 0 equals 0.
            if ((workTemplateNulls == numberOfRadios && workConfigurationNulls == numberOfRadios) || statusUnknowns || hasOutOfSync)
            {
                return ScheduledJobType.Read;
            }
            else
            {
                return ScheduledJobType.Write;
            }
        }
    }
}
