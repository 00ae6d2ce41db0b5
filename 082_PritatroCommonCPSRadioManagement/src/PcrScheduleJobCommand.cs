/*
 * Schedules PCR jobs and gathers per-radio warnings before scheduling. ExecuteOperation runs a
 * PCRScheduleJobBatchOp on the context. GetJobType maps the UI job type plus the no-switchover
 * flag to the server job type. GetWarningRadio chains several checks, each of which may add a text
 * to the radio's OriginalReasonList. All collected reasons are then appended to its Reason.
 */
using System.Globalization;
using System.Linq;
using System.Text;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PcrScheduleJobCommand : ScheduleJobCommand
    {
        protected override bool ExecuteOperation(ScheduleJobContext context)
        {
            var op = new PCRScheduleJobBatchOp(context);
            RunOperationWrapper(context, op);
            return true;
        }
        protected override JobType GetJobType(ScheduleJobContext context)
        {
            return Enum2Enum.ConverterUiJobTypeToServerJobType(context.Type, context.TypeWriteNoSwitchover);
        }
        
        protected override bool GetWarningRadio(RadioBase d, JobType type, SelectWarningRadiostoScheduleJobContext.WarningRadio warningRadio, TransportPreference transport, bool isFirmwareRecoveryBeforeSynchronizationRead)
        {
            // Radio Central radios never get warnings, and their Reason is left untouched.
            if (d.ProductFamily == ProductFamily.RadioCentral)
            {
                return false;
            }

            // Checks short-circuit in this order: recover, base, switchover, password. Once one
            // returns true the rest are skipped, so their reasons are not added.
            var containsPcrRecoverWaring = GetPCRRecoverWarning(type, warningRadio, isFirmwareRecoveryBeforeSynchronizationRead);
            var containsWarning = containsPcrRecoverWaring || base.GetWarningRadio(d, type, warningRadio, transport, isFirmwareRecoveryBeforeSynchronizationRead);
            containsWarning = containsWarning || GetPCRWarningRadio(type, d, warningRadio);
            containsWarning = containsWarning || GetPCRPasswordWarning(type, d, warningRadio);

            // Reasons are concatenated with no separator and appended to any Reason text already
            // present.
            var strOriginalReason = new StringBuilder();
            foreach (var originalReason in warningRadio.OriginalReasonList)
            {
                strOriginalReason.Append(originalReason);
            }

            warningRadio.Reason += strOriginalReason.ToString();
            return containsWarning;
        }
        private bool GetPCRPasswordWarning(JobType type, RadioBase d, SelectWarningRadiostoScheduleJobContext.WarningRadio warningRadio)
        {
            var containsPasswordWarning = false;
            var pcrRadio = d as PCRRadio;
            if (pcrRadio == null)
            {
                return containsPasswordWarning;
            }


            // Example: region NonZero, family Dragon, a Read job and 3 remaining attempts gives
            // the warning with 3 filled in. 4 attempts, null attempts or an RCM radio gives none.
            // Unlike the other checks, this reason is added without a duplicate check.
            var isRegionValid = (pcrRadio.Region == RegionName.NonZero);
            var isPriorProductValid = (d.ProductFamily.HasValue && d.ProductFamily != ProductFamily.RCM && d.ProductFamily != ProductFamily.RCMBeta && d.ProductFamily != ProductFamily.RadioCentral);
            var jobEnableCondition = (type == JobType.Read || type == JobType.WriteWithSwitchover || type == JobType.WriteWithSwitchoverLater);
            var fireWarningCondition = (pcrRadio.PasswordRemainAttempts != null && pcrRadio.PasswordRemainAttempts <= 3);
            if (isRegionValid && isPriorProductValid && jobEnableCondition && fireWarningCondition)
            {
                var warning = string.Format(CultureInfo.CurrentCulture, Resources.RMC_JobSchedule_Warning_RemainAttempts, pcrRadio.PasswordRemainAttempts);
                warningRadio.OriginalReasonList.Add(warning);
                containsPasswordWarning = true;
            }
            return containsPasswordWarning;
        }
        private bool GetPCRWarningRadio(JobType type, RadioBase d, SelectWarningRadiostoScheduleJobContext.WarningRadio warningRadio)
        {
            var containsWarning = false;
            // A write-with-switchover job on a radio with neither a working configuration nor a
            // template UUID gets the lack-of-critical-data text. Every other case gets the
            // erase-previous-config text naming the job type.
            if (IsReadWriteWhenSwitchoverRequired(type, d))
            {
                // Some job need Write due to Radio Config or Template id, others are empty. Using below ret.
                var addReason =
                       type == JobType.WriteWithSwitchover || type == JobType.WriteWithSwitchoverLater
                       ? (d.WorkingConfigurationUuid == null
                            && d.WorkingTemplateUuid == null
                            ? Resources.RMC_JobSchedule_Warning_LackOfCriticalDataForWriteJob
                            : string.Format(CultureInfo.CurrentCulture, Resources.RMC_JobSchedule_Warning_ErasePreviousConfig, type.ToResourceString()))
                       : string.Format(CultureInfo.CurrentCulture, Resources.RMC_JobSchedule_Warning_ErasePreviousConfig, type.ToResourceString());
                // A reason already in the list is not added again, and the check then reports no
                // warning.
                if (!warningRadio.OriginalReasonList.Contains(addReason))
                {
                    warningRadio.OriginalReasonList.Add(addReason);
                    containsWarning = true;
                }
            }
            return containsWarning;
        }
        private bool GetPCRRecoverWarning(JobType type, SelectWarningRadiostoScheduleJobContext.WarningRadio warningRadio, bool isFirmwareRecoveryBeforeSynchronizationRead)
        {
            // The recover warning applies only to Read jobs that request firmware recovery before
            // the synchronization read.
            if (type == JobType.Read && isFirmwareRecoveryBeforeSynchronizationRead)
            {
                var reason = Resources.RMC_JobSchedule_Warning_Recover;
                if (!warningRadio.OriginalReasonList.Contains(reason))
                {
                    warningRadio.OriginalReasonList.Add(reason);
                    return true;
                }
            }
            return false;
        }

        private bool IsReadWriteWhenSwitchoverRequired(JobType type, RadioBase d)
        {

            // True when the validation service says the radio's job and cruncher status need a
            // switchover and the job is Read or a write with switchover.
            return (UIValidateService.IsRadioSwitchoverRequired(d.JobStatus, d.CruncherStatus)
                && (type == JobType.WriteWithSwitchover || type == JobType.WriteWithSwitchoverLater || type == JobType.Read));
        }
    }
}
