/*
 * Restores licenses on several CMSC radios, one radio per step of a batch job. The constructor
 * reduces the chosen licenses to the distinct serial numbers in Radios, and that list also becomes
 * SelectedItems. OnDoWork walks those serials, collects each radio's licenses and passes them
 * together to RestoreDevice, along with the user's chosen system key when one exists for that
 * serial. A successful result goes to the view cache. A failure is written as a FAILED batch-job
 * record, and the loop continues with the next radio.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Common.CommonUtility;
using EntityModel.GenericModel;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using ASK.Interface;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// Restore license to multi-radios
    /// </summary>
    public class RestoreCMSCLicenseBatchOp : AbstractBatchOp<string>
    {
        /// <summary>
        /// This optional map goes from radio serial number to the system key the user picked for
        /// that radio; it is null when the caller gives none.
        /// </summary>
        private readonly Dictionary<string, ISystemKeyData> askSelections;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selectRadioLicenses">Licenses</param>
        public RestoreCMSCLicenseBatchOp(List<RadioLicenseBase> selectRadioLicenses, Dictionary<string, ISystemKeyData> userSelectedKeys = null)
            : base(null)
        {
            this.SelectRadioLicenses = selectRadioLicenses;

            // With an empty license list, Radios stays unset (null) and SelectedItems receives
            // that null.
            if (selectRadioLicenses.Any())
            {
                // Example: licenses with serials A, A and B give Radios [A, B], so A's two
                // licenses are restored together in one call.
                this.Radios = selectRadioLicenses.Select(license => license.SerialNumber).Distinct().ToList();
            }
            this.SelectedItems = Radios;
            askSelections = userSelectedKeys;
        }

        /// <summary>
        ///  Gets or sets SelectRadioLicenses
        /// </summary>
        public List<RadioLicenseBase> SelectRadioLicenses { get; set; }

        /// <summary>
        ///  Gets or sets Radios
        /// </summary>
        public List<string> Radios { get; set; }

        /// <summary>
        /// Gets the Type
        /// </summary>
        public override JobType Type
        {
            get { return JobType.RestoreCMSCLicense; }
        }

        public override string JobName
        {
            get { return Resources.JobType_RestoreCMSCLicense; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int progress = 0;


            // Radios, not SelectedItems, drives the loop; both refer to the same list set in the
            // constructor.
            foreach (var rd in Radios)
            {
                // A cancel request stops the loop before the next radio; radios already restored
                // stay restored.
                if (this.CancellationPending)
                {
                    return;
                }

                try
                {
                    // The full SelectRadioLicenses list is filtered by exact serial match for each
                    // radio, so the work grows with radios times licenses.
                    List<RadioLicenseBase> radioSelectedLicenses = SelectRadioLicenses.Where(license => license.SerialNumber == rd).ToList();
                    IManageRadioLicenseService manageRadioLicenseService = ServiceContainer.Instance.ManagePcrCmscLicenseService;
                    CFSUpdateResult cfsRr = null;

                    // A null map, or a serial the map does not contain, selects the RestoreDevice
                    // overload without a system key.
                    if (askSelections != null && askSelections.Keys.Contains(rd))
                    {
                        cfsRr = manageRadioLicenseService.RestoreDevice(radioSelectedLicenses, this.JobContainerGuid, askSelections[rd]);
                    }
                    else
                    {
                        cfsRr = manageRadioLicenseService.RestoreDevice(radioSelectedLicenses, this.JobContainerGuid);
                    }
                    // Only a successful restore notifies the view cache, and it passes true as the
                    // second argument.
                    ViewCacheNotifier.CFSNotifyViewCacheLicenseChanged(cfsRr, true);
                }
                catch (CommonException ex)
                {
                    // A CommonException becomes a FAILED record carrying its code, its message
                    // and, when present, its parameters joined into one string, with the serial
                    // number as description.
                    BatchOperationJob commonExceptionJob = new BatchOperationJob();
                    commonExceptionJob.JobStatus = JobStatus.FAILED;
                    commonExceptionJob.ErrorCode = ex.ErrorCode;
                    commonExceptionJob.ErrorMessage = ex.Message;
                    if (ex.CommonExceptionData != null)
                    {
                        commonExceptionJob.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
                    }
                    commonExceptionJob.JobContainerUuid = this.JobContainerGuid;
                    commonExceptionJob.JobDescription = rd;
                    commonExceptionJob.JobStatus = JobStatus.FAILED;
                    ServiceContainer.Instance.RadioLicenseService.AddBatchOperationJob(commonExceptionJob);
                }
                catch (Exception ex)
                {
                    // Any other exception is recorded as UnknownError with empty parameters and is
                    // written through ManageRadioLicenseService.
                    BatchOperationJob systemExceptionJob = new BatchOperationJob();
                    systemExceptionJob.ErrorCode = (int)CommonErrorCodeEnum.UnknownError;
                    systemExceptionJob.ErrorMessage = ex.Message;
                    systemExceptionJob.Parameters = string.Empty;
                    systemExceptionJob.JobContainerUuid = this.JobContainerGuid;
                    systemExceptionJob.JobDescription = rd;
                    systemExceptionJob.JobStatus = JobStatus.FAILED;
                    ServiceContainer.Instance.ManageRadioLicenseService.AddBatchOperationJob(systemExceptionJob);
                }
                // Failed radios also advance progress, so the last value reported equals the
                // number of radios visited.
                progress++;
                this.ReportProgress(progress);
            }
        }
    }
}
