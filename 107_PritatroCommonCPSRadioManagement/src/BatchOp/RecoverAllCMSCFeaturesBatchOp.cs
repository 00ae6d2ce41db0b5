/*
 * Recovers licenses for the CMSC radios found in CPS offline mode, as a batch job that handles one
 * radio per step. The constructor pages through all radio summaries to count the CMSC ones and
 * sizes SelectedItems to that count. OnDoWork pages through the summaries again and, for each CMSC
 * radio that has a subscriber IP, calls RecoverRadioLicense on ManagePcrCmscLicenseService. It
 * then sends the result to the view cache and writes a batch-job record for that radio. Both
 * passes share pageSize and TotalRadioCount, and the count is fixed when the object is built.
 */
using System;
using System.Linq;
using System.ComponentModel;
using EntityModel.GenericModel;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Common.CommonUtility;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class RecoverAllCMSCFeaturesBatchOp : AbstractBatchOp<string>
    {
        /// <summary>
        /// Used as the page size by both the counting pass and the work pass: 100 summaries per
        /// GetRadioSummaries call.
        /// </summary>
        private readonly int pageSize = 100;
        public RecoverAllCMSCFeaturesBatchOp()
            : base(null)
        {
            int TotalCount = 0;
            int NotRecoverableCount = 0;
            try
            {
                TotalCount = ServiceContainer.Instance.GroupService.GetRadioCount(null, WorkMode.CPS_OFFLINE, false);
                int fromindex = 0;
                // Example: with 250 radios, pages are requested from index 0, 100 and 200, and the
                // loop ends when fromindex reaches 300.
                while (fromindex < TotalCount)
                {
                    var radiosummaries = ServerAccessor.GetInstance(true).GetRadioSummaries(fromindex, pageSize, null, WorkMode.CPS_OFFLINE);
                    foreach (var item in radiosummaries)
                    {
                        // Only radios of other families are counted here; SelectedItems gets the
                        // remainder, so 250 radios with 30 non-CMSC ones give 220 entries.
                        if (item.ProductFamily != (int)DeviceCategory.CMSC)
                        {
                            NotRecoverableCount++;
                        }
                    }
                    fromindex = fromindex + pageSize;
                }
            }
            catch (CommonException)
            {
                // If counting throws a CommonException, the job falls back to one radio and no
                // exclusions; counts gathered before the failure are discarded, and OnDoWork will
                // read a single page starting at index 0.
                TotalCount = 1;
                NotRecoverableCount = 0;
            }
            this.TotalRadioCount = TotalCount;
            // Every entry is a null string; only the length of the list carries meaning.
            this.SelectedItems = new string[TotalCount - NotRecoverableCount].ToList();
        }
        /// <summary>
        /// This is the radio total taken at construction and the paging bound for OnDoWork; radios
        /// beyond this count are not visited.
        /// </summary>
        public int TotalRadioCount { get; set; }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            
            // Counts the radios that reached a recovery attempt; it is separate from the
            // constructor's local of the same name.
            int TotalCount = 0;
            int fromindex = 0;
            while (fromindex < TotalRadioCount)
            {
                var radiosummaries = ServerAccessor.GetInstance(true).GetRadioSummaries(fromindex, pageSize, null, WorkMode.CPS_OFFLINE);
                foreach (var item in radiosummaries)
                {
                    // Cancellation is checked for every summary, including ones that are about to
                    // be skipped.
                    if (this.CancellationPending)
                    {
                        return;
                    }
                    if (item.ProductFamily != (int)DeviceCategory.CMSC)
                    {
                        // Non-CMSC radios are skipped without progress or a job record, as are
                        // CMSC radios with an empty SubscriberIP further down, so the final
                        // reported count can be lower than the length of SelectedItems.
                        continue;
                    }
                    // A second call per radio, keyed by its Uuid, fetches the detailed summary
                    // whose SubscriberIP decides whether recovery is attempted.
                    var detail = ServerAccessor.GetInstance(true).GetRadioSummary(new Guid(item.Uuid.ToString())) as MatrixRadioSummaryDTO;

                    if (string.IsNullOrEmpty(detail.SubscriberIP))
                    {
                        continue;
                    }
                    try
                    {
                        string CCSResult;
                        CFSUpdateResult cfsRr = ServiceContainer.Instance.ManagePcrCmscLicenseService.RecoverRadioLicense(item.SerialNumber, out CCSResult);
                        ViewCacheNotifier.CFSNotifyViewCacheLicenseChanged(cfsRr, false);

                        // On success, a COMPLETED record is written with the radio's serial number
                        // as its description.
                        BatchOperationJob job = new BatchOperationJob();
                        job.JobContainerUuid = this.JobContainerGuid;
                        job.JobStatus = JobStatus.COMPLETED;
                        job.JobDescription = item.SerialNumber;
                        ServiceContainer.Instance.RadioLicenseService.AddBatchOperationJob(job);
                    }
                    catch (CommonException ex)
                    {
                        BatchOperationJob exceptionJob = new BatchOperationJob();
                        exceptionJob.JobContainerUuid = this.JobContainerGuid;
                        exceptionJob.JobDescription = item.SerialNumber;
                        // The two error codes tested here are written as COMPLETED, with a warning
                        // text formatted with the serial number; any other code is written as
                        // FAILED with the exception's code, its message and, when present, its
                        // parameters joined into one string.
                        if (ex.ErrorCode == 7103)
                        {
                            exceptionJob.JobStatus = JobStatus.COMPLETED;
                            exceptionJob.JobDescription = item.SerialNumber;
                            exceptionJob.WarningMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.SERVER_RADIOLICENSE_UPDATE_TO_DATE, item.SerialNumber);
                        }
                        else if (ex.ErrorCode == 2213)
                        {
                            exceptionJob.JobStatus = JobStatus.COMPLETED;
                            exceptionJob.JobDescription = item.SerialNumber;
                            exceptionJob.WarningMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.Licenses_Recover_Com_BackOfficeServer_NullError, item.SerialNumber);
                        }
                        else
                        {
                            exceptionJob.JobStatus = JobStatus.FAILED;
                            exceptionJob.ErrorCode = ex.ErrorCode;
                            exceptionJob.ErrorMessage = ex.Message;
                            if (ex.CommonExceptionData != null)
                            {
                                exceptionJob.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
                            }
                            exceptionJob.JobStatus = JobStatus.FAILED;
                        }
                        ServiceContainer.Instance.RadioLicenseService.AddBatchOperationJob(exceptionJob);
                    }
                    catch (Exception ex)
                    {
                        // Exceptions other than CommonException are recorded as UnknownError with
                        // empty parameters, and are written through ManageRadioLicenseService
                        // rather than RadioLicenseService.
                        BatchOperationJob exceptionJob = new BatchOperationJob();
                        exceptionJob.ErrorCode = (int)CommonErrorCodeEnum.UnknownError;
                        exceptionJob.ErrorMessage = ex.Message;
                        exceptionJob.Parameters = string.Empty;
                        exceptionJob.JobContainerUuid = this.JobContainerGuid;
                        exceptionJob.JobDescription = item.SerialNumber;
                        exceptionJob.JobStatus = JobStatus.FAILED;
                        ServiceContainer.Instance.ManageRadioLicenseService.AddBatchOperationJob(exceptionJob);
                    }

                    // Progress advances after every recovery attempt, whether it succeeded or
                    // failed.
                    TotalCount++;
                    this.ReportProgress(TotalCount);
                }
                // The index moves forward by a full page regardless of how many summaries were
                // returned.
                fromindex = fromindex + pageSize;
            }
        }

        public override JobType Type
        {
            get { return JobType.RecoverCMSCLicense; }
        }

        public override string JobName
        {
            get { return Resources.JobType_RecoverCMSCLicense; }
        }
    }
}
