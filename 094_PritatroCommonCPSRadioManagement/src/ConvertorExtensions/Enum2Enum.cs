/*
 * Translates server-side enums into the values used by the radio management UI and by job
 * requests. The job status mapper combines a server job status with a cruncher status and a job
 * type, because several server states split into different UI states depending on the other two.
 * The transport converter turns a transport preference into a bit-valued connection method. For
 * RRP it also reads the radio's IP program system and product family, and it throws when RRP
 * cannot be resolved. The remaining helpers map a UI scheduled job type to a server job type and
 * hand the import option choice to the shared device operation service.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.ConvertorExtensions
{
    public static class Enum2Enum
    {
        /// <summary>
        /// The job status picks the branch. The cruncher status and job type only refine
        /// JobInProgress, JobCanceled, JobCompleted, JobStaged and JobCompletedSwitchingOver, and
        /// every other listed status maps one-to-one regardless of them.
        /// </summary>
        public static UIJobStatus? ConverterServerJobStatusToUiJobStatus(JobStatus? jobStatus, CruncherStatus? cruncherStatus, JobType? jobType)
        {
            UIJobStatus? uIJobStatus = default(UIJobStatus?);
            if (jobStatus.HasValue && jobStatus.HasValue)
            {
                switch (jobStatus.Value)
                {
                    case JobStatus.JobJpkOn:
                    {
                        return UIJobStatus.JobJpkOn;
                    }

                    case JobStatus.JobInProgress:
                    {
                        // An in-progress job whose cruncher already reports JobDataReady is shown
                        // as data ready; any other cruncher value, including null, shows as in
                        // progress.
                        return (cruncherStatus == CruncherStatus.JobDataReady) ? UIJobStatus.JobDataReady : UIJobStatus.JobInProgress;
                    }

                    case JobStatus.JobPaused:
                    {
                        return UIJobStatus.JobPaused;
                    }

                    case JobStatus.JobCreated:
                    {
                        return UIJobStatus.JobCreated;
                    }

                    case JobStatus.JobCanceled:
                    {
                        // Only canceled or failed cruncher outcomes give a UI state here; any
                        // other cruncher value breaks out with the result still null.
                        if (cruncherStatus == CruncherStatus.JobCanceled)
                            return UIJobStatus.JobCanceled;
                        if (cruncherStatus == CruncherStatus.JobFailed)
                            return UIJobStatus.JobApplyFailed;
                        break;
                    }

                    case JobStatus.JobCompleted:
                    {
                        // A successful completion shows as Downloaded for download-only jobs and
                        // as Completed for every other job type, while JobDataReady shows
                        // Completed whatever the type.
                        if (cruncherStatus == CruncherStatus.JobSuccess)
                            return (jobType == JobType.DownloadOnly) ? UIJobStatus.Downloaded : UIJobStatus.Completed;
                        if (cruncherStatus == CruncherStatus.JobDataReady)
                            return UIJobStatus.Completed;
                        break;
                    }

                    case JobStatus.JobStaged:
                    {
                        // A successful staged job maps by type: Localized gives apply ready,
                        // DownloadOnly gives stage ready, and any other type, including null,
                        // gives plain staged.
                        if (cruncherStatus == CruncherStatus.JobSuccess)
                        {
                            if (jobType == JobType.Localized)
                                return UIJobStatus.JobApplyReady;
                            if (jobType == JobType.DownloadOnly)
                                return UIJobStatus.StageReady;
                            return UIJobStatus.JobStaged;
                        }
                        if (cruncherStatus == CruncherStatus.JobPaused)
                            return UIJobStatus.JobStagedPaused;
                        if (cruncherStatus == CruncherStatus.JobError)
                            return UIJobStatus.JobApplyFailed;
                        break;
                    }

                    // Success, data ready and canceled cruncher states all count as applied once
                    // the job has completed switching over; only a failed cruncher reports a
                    // switchover failure.
                    case JobStatus.JobCompletedSwitchingOver:
                    {
                        if (cruncherStatus == CruncherStatus.JobSuccess)
                            return UIJobStatus.JobApplied;
                        if (cruncherStatus == CruncherStatus.JobFailed)
                            return UIJobStatus.JobSwitchingOverFailed;
                        if (cruncherStatus == CruncherStatus.JobDataReady)
                            return UIJobStatus.JobApplied;
                        if (cruncherStatus == CruncherStatus.JobCanceled)
                            return UIJobStatus.JobApplied;
                        break;
                    }

                    case JobStatus.JobKillInProgress:
                    {
                        return UIJobStatus.JobKillInProgress;
                    }

                    case JobStatus.JobKillPartialSuccess:
                    {
                        return UIJobStatus.JobKillPartialSuccess;
                    }

                    case JobStatus.JobRadioJpkVerificationInProgress:
                    {
                        return UIJobStatus.JobRadioJpkVerificationInProgress;
                    }

                    case JobStatus.JobProgrammingStarted:
                    {
                        return UIJobStatus.JobProgrammingStarted;
                    }

                    case JobStatus.JobSwitchoverInProgress:
                    {
                        return UIJobStatus.JobSwitchoverInProgress;
                    }

                    case JobStatus.JobSwitchoverCancelled:
                    {
                        return UIJobStatus.JobSwitchoverCancelled;
                    }

                    case JobStatus.JobSwitchoverTimedOut:
                    {
                        return UIJobStatus.JobSwitchoverTimedOut;
                    }

                    case JobStatus.JobSwitchoverRetrying:
                    {
                        return UIJobStatus.JobSwitchoverRetrying;
                    }

                    case JobStatus.JobSwitchoverCompleted:
                    {
                        return UIJobStatus.JobSwitchoverCompleted;
                    }

                    case JobStatus.JobError:
                    {
                        return UIJobStatus.JobError;
                    }

                    case JobStatus.JobWarning:
                    {
                        return UIJobStatus.JobWarning;
                    }

                    case JobStatus.JobSwitchoverAborted:
                    {
                        return UIJobStatus.JobSwitchoverAborted;
                    }

                    case JobStatus.Cancel:
                    {
                        return UIJobStatus.JobRequested;
                    }
                }
            }
            // Reached with null for a null job status, for server statuses without a case, and for
            // conditional cases whose cruncher status matched none of their checks, e.g.
            // JobCanceled with cruncher JobSuccess.
            return uIJobStatus;
        }

        /// <summary>
        /// Returns the connection method as a bit value: OTA is 1, Wired 2, RRP 4, 8 or 16,
        /// WiredOrOTA 3; an unlisted transport returns 0.
        /// </summary>
        public static int ConvertTransportToConnectionMethod(this TransportPreference transPort, Radio radio)
        {
            // Starting at 0 lets the RRP branch detect, after its checks, that none of them set a
            // bit.
            var connectionMethod = 0;
            switch (transPort)
            {
                case TransportPreference.Wired:
                    connectionMethod = 1 << 1;
                    break;
                case TransportPreference.OTA:
                    connectionMethod = 1;
                    break;
                case TransportPreference.RRP:
                    // RRP needs the radio's IP program system. With none set it throws
                    // InvalidOperationException, and a system of any type other than LE, DMR3 or
                    // Other throws NotSupportedException.
                    if (radio.IPProgramSystem == null)
                        throw new InvalidOperationException("RRP transport requires an IP program syst");
                    else if (radio.IPProgramSystem is IPProgramSystemLE)
                        connectionMethod = 1 << 2;
                    else if (radio.IPProgramSystem is IPProgramSystemDMR3)
                    {
                        // For DMR3 systems, product families 512, 1024 and 2048 give 8 (1 << 3);
                        // any other family, or no family at all, gives 16 (1 << 4), so this branch
                        // always sets a bit.
                        if (radio.ProductFamily != null)
                            if (radio.ProductFamily == 512 || radio.ProductFamily == 1024 || radio.ProductFamily == 2048)
                                connectionMethod = 1 << 3;
                            else
                                connectionMethod = 1 << 4;
                        else
                            connectionMethod = 1 << 4;
                    }
                    else if (radio.IPProgramSystem is IPProgramSystemOther)
                    {
                        // Other systems get 8 only for product families 512, 1024 or 2048; any
                        // other or missing family leaves the value at 0 for the check below.
                        if (radio.ProductFamily != null)
                        {
                            if (radio.ProductFamily == 512 || radio.ProductFamily == 1024 || radio.ProductFamily == 2048)
                                connectionMethod = 1 << 3;
                        }
                    }
                    else
                        throw new NotSupportedException("Provided IP Program system is not supported.");

                    // Within RRP, only the Other branch can leave the value at 0, since the LE and
                    // DMR3 branches always assign a bit.
                    if (connectionMethod == 0)
                        throw new InvalidOperationException("No connection method found for transport and radio.");

                    break;
                case TransportPreference.WiredOrOTA:
                    // WiredOrOTA uses 3, which is the OTA and Wired bits combined.
                    connectionMethod = 3;
                    break;
            }

            return connectionMethod;
        }

        /// <summary>
        /// ApplyExisting and any unlisted UI type both become Localized, and the switchover flag is
        /// read only for Write.
        /// </summary>
        public static JobType ConverterUiJobTypeToServerJobType(ScheduledJobType uiJobType, bool isNoSwtchover)
        {
            switch (uiJobType)
            {
                case ScheduledJobType.ApplyExisting:
                    return JobType.Localized;
                case ScheduledJobType.Refresh:
                    return JobType.Refresh;
                case ScheduledJobType.Write:
                    // A write with no switchover is staged; otherwise it is a remote job.
                    return isNoSwtchover ? JobType.Staging : JobType.Remote;
                case ScheduledJobType.DownloadWithoutSwitchover:
                    return JobType.PartialUpdateJob;
                default:
                    return JobType.Localized;
            }
        }

        /// <summary>
        /// Extension on the template-or-config flag that delegates to the device operation of the
        /// shared ServiceContainer instance, so the import option returned is whatever that service
        /// gives for the two flags.
        /// </summary>
        public static ImportOption ConverterUIReadyJobtOptionToServerReadyJobtOption(this bool generateTemplateOrConfig, bool applyToRadio)
        {
            return ServiceContainer.Instance.DeviceOperation.GetServerReadyJobtOption(generateTemplateOrConfig, applyToRadio);
        }
    }
}
