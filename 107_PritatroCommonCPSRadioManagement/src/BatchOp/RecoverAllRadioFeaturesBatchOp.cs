/*
 * Recovers radio licenses for every radio outside three excluded product families and records one
 * batch operation job per radio. The constructor pages through all radio summaries once to count
 * the excluded radios, then sizes SelectedItems to the remaining count so progress has one step
 * per radio actually processed. OnDoWork pages through the summaries again up to TotalRadioCount,
 * skips the same families without reporting progress, and calls the license recovery service with
 * each serial number. Every outcome becomes a performed or failed BatchOperationJob: success,
 * known error codes, other CommonExceptions and any other exception.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using ProductFamilyType = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using TorlalioResources = Pritatro.CommonCPS.ResourceRepository.Resources;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class RecoverAllRadioFeaturesBatchOp : AbstractBatchOp<string>
    {
        /// <summary>
        /// Page size for both the counting pass and the work pass, so the two passes read the same
        /// pages.
        /// </summary>
        private readonly int pageSize = 100;
        private readonly WorkMode _workMode = WorkMode.Operation;

        public RecoverAllRadioFeaturesBatchOp()
            : base(null)
        {
            int totalCount;
            int filterRadioCount = 0;
            try
            {
                totalCount = ServiceContainer.Instance.GroupService.GetRadioCount(null, _workMode, false);
                // Example: 250 radios with 10 in excluded families reads pages starting at 0, 100
                // and 200 and gives 240 SelectedItems entries.
                for (int i = 0; i < totalCount; i += pageSize)
                {
                    var radios = ServerAccessor.GetInstance(true).GetRadioSummaries(
                        i, pageSize, null, _workMode);
                    foreach (var radioSummaryDto in radios)
                    {
                        if (radioSummaryDto.ProductFamily == (int)ProductFamilyType.PRODUCT_GENERIC_SPIRIT
                            || radioSummaryDto.ProductFamily == (int)ProductFamilyType.PRODUCT_GENERIC_SPIRIT_VHF
                            || radioSummaryDto.ProductFamily == (int)ProductFamilyType.PRODUCT_GENERIC_SPIRIT_CDM)
                        {
                            filterRadioCount += 1;
                        }
                    }
                }
            }
            catch (CommonException)
            {
                // if failed to get radio count, we just recover radio 1 time
                totalCount = 1;
                filterRadioCount = 0;
            }

            TotalRadioCount = totalCount;
            // The list holds only null strings and serves as the progress total. A count of 0
            // gives an empty list and an OnDoWork loop that never runs.
            SelectedItems = new string[totalCount - filterRadioCount].ToList();
        }

        /// <summary>
        /// Bounds the paging loop in OnDoWork. After a failed count it is 1, so one page of up to
        /// 100 summaries is still read.
        /// </summary>
        public int TotalRadioCount { get; set; }

        public override JobType Type => JobType.RecoverRadioFeatures;

        public override string JobName => TorlalioResources.JobType_RecoverRadioLicense;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var finishedStep = 0;
            for (int i = 0; i < TotalRadioCount; i += pageSize)
            {
                var radios = ServerAccessor.GetInstance(true).GetRadioSummaries(
                        i, pageSize, null, _workMode);
                foreach (var radioSummaryDto in radios)
                {
                    // Cancellation is checked per radio and ends the whole job mid-page.
                    if (CancellationPending)
                    {
                        return;
                    }

                    // This filter matches the constructor's, and skipped radios report no
                    // progress, so finishedStep lines up with the SelectedItems length computed
                    // there.
                    if (radioSummaryDto.ProductFamily == (int)ProductFamilyType.PRODUCT_GENERIC_SPIRIT
                        || radioSummaryDto.ProductFamily == (int)ProductFamilyType.PRODUCT_GENERIC_SPIRIT_VHF
                        || radioSummaryDto.ProductFamily == (int)ProductFamilyType.PRODUCT_GENERIC_SPIRIT_CDM)
                    {
                        continue;
                    }

                    try
                    {
                        string warnninginfo = string.Empty;
                        // The service fills warnninginfo; when it is non-empty it replaces the
                        // default success message below.
                        var updateResult = ServiceContainer.Instance.ManageRadioLicenseService.RecoverRadioLicense(radioSummaryDto.SerialNumber, out warnninginfo);
                        if (updateResult != null)
                        {
                            // Only a non-null result goes to the view cache; the job is logged as
                            // performed either way.
                            ViewCacheNotifier.CFSNotifyViewCacheLicenseChanged(updateResult);
                        }

                        // Save sucessfully job jobstatus to performed.
                        BatchOperationJob batchOp = new BatchOperationJob()
                        {
                            JobContainerUuid = JobContainerGuid,
                            JobStatus = JobStatus.Performed,
                            JobDescription = radioSummaryDto.SerialNumber,
                        };
                        batchOp.WarningMessage = !string.IsNullOrEmpty(warnninginfo)
                                        ? warnninginfo
                                        : string.Format(
                                            CultureInfo.CurrentCulture,
                                            TorlalioResources.Licenses_Recover_DoRecover_Success,
                                            radioSummaryDto.SerialNumber);
                        ServiceContainer.Instance.RadioLicenseService.AddBatchOperationJob(batchOp);
                    }
                    catch (CommonException comExp)
                    {
                        BatchOperationJob batchOp = new BatchOperationJob()
                        {
                            JobContainerUuid = JobContainerGuid,
                            JobDescription = radioSummaryDto.SerialNumber,
                        };
                        // Codes 7103, 2213 and 2214 are still logged as performed, each with its
                        // own resource message formatted with the serial number. Codes 2551, 2552
                        // and 2562 fail with a localized message looked up by ErrorId. Any other
                        // code fails with the exception's own message.
                        switch (comExp.ErrorCode)
                        {
                            case 7103:
                                CreatePerformedJob(batchOp, radioSummaryDto, TorlalioResources.SERVER_RADIOLICENSE_UPDATE_TO_DATE);
                                break;
                            case 2213:
                                CreatePerformedJob(batchOp, radioSummaryDto, TorlalioResources.Licenses_Recover_Com_BackOfficeServer_NullError);
                                break;
                            case 2214:
                                CreatePerformedJob(batchOp, radioSummaryDto, TorlalioResources.Licenses_Recover_LicenseFeatureCompatibility_PACType);
                                break;
                            case 2551:
                            case 2552:
                            case 2562:
                                CreateFailedJobFromErrorCode(batchOp, radioSummaryDto, comExp);
                                break;
                            default:
                                CreateFailedJobWithExceptionMessage(batchOp, radioSummaryDto, comExp);
                                break;
                        }

                        ServiceContainer.Instance.RadioLicenseService.AddBatchOperationJob(batchOp);
                    }
                    catch (Exception excp)
                    {
                        // Any other exception type fails with ErrorCode 1. It is saved through
                        // ManageRadioLicenseService, not RadioLicenseService as in the other
                        // branches.
                        BatchOperationJob batchOp = new BatchOperationJob()
                        {
                            ErrorCode = 1,
                            ErrorMessage = excp.Message,
                            Parameters = string.Empty,
                            JobContainerUuid = JobContainerGuid,
                            JobDescription = radioSummaryDto.SerialNumber,
                            JobStatus = JobStatus.Failed,
                        };
                        ServiceContainer.Instance.ManageRadioLicenseService.AddBatchOperationJob(batchOp);
                    }

                    // Reached after success and after either catch, so each non-excluded radio
                    // advances progress once.
                    ++finishedStep;
                    ReportProgress(finishedStep);
                }
            }
        }

        /// <summary>
        /// Marks the job performed; warningMessage is a format string whose {0} receives the serial
        /// number.
        /// </summary>
        private static void CreatePerformedJob(BatchOperationJob batchJob, RadioSummaryDTO radio, string warningMessage)
        {
            batchJob.JobStatus = JobStatus.Performed;
            batchJob.JobDescription = radio.SerialNumber;
            batchJob.WarningMessage = string.Format(CultureInfo.CurrentCulture, warningMessage, radio.SerialNumber);
        }

        /// <summary>
        /// Marks the job failed with the exception's code. The message is built from the resource
        /// keyed by ErrorId, with the serial number as its argument, and the serial number is
        /// stored as the job's parameters.
        /// </summary>
        private static void CreateFailedJobFromErrorCode(BatchOperationJob batchJob, RadioSummaryDTO radio, CommonException comExc)
        {
            batchJob.JobStatus = JobStatus.Failed;
            batchJob.ErrorCode = comExc.ErrorCode;
            batchJob.JobDescription = radio.SerialNumber;
            batchJob.ErrorMessage = Common.CommonUtility.ResourcesWrapper.GetResourceValue(
                comExc.ErrorId, new[] { radio.SerialNumber });
            batchJob.Parameters = Common.CommonUtility.JobErrorParameterConverter.ConverterParameterArrayToString(new[] { radio.SerialNumber });
        }

        /// <summary>
        /// Marks the job failed with the exception's code and message. Parameters come from the
        /// exception data when present and otherwise from the serial number alone, and
        /// JobDescription keeps the value the caller set.
        /// </summary>
        private static void CreateFailedJobWithExceptionMessage(BatchOperationJob batchJob, RadioSummaryDTO radio, CommonException comExc)
        {
            batchJob.JobStatus = JobStatus.Failed;
            batchJob.ErrorCode = comExc.ErrorCode;
            batchJob.ErrorMessage = comExc.Message;
            batchJob.Parameters = Common.CommonUtility.JobErrorParameterConverter.ConverterParameterArrayToString(comExc.CommonExceptionData != null ? comExc.CommonExceptionData.Paramters : new[] { radio.SerialNumber });
        }
    }
}
