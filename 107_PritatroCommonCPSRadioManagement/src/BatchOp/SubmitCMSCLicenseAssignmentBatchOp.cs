/*
 * Assigns the selected EID licenses to each radio in a list, one radio per step of a batch job.
 * OnDoWork passes each radio to ConfigModeWork. ConfigModeWork calls SubmitLicenseAssignment on
 * ManagePcrCmscLicenseService with all selected EIDs, adding the user's system key for that serial
 * when askSelections has one. Results go to the view cache, and errors become batch-job records.
 * Each successful radio lowers AvailableCount on every selected EID in place, so the caller's
 * EIDDetail objects end up showing the remaining counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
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
	/// Batch operation class for license assignment
	/// </summary>
	public class SubmitCMSCLicenseAssignmentBatchOp : AbstractBatchOp<RadioBase>
	{
		/// <summary>
		/// This optional map goes from radio serial number to the system key the user chose; it is
		/// null when no map is given, including with the parameterless constructor.
		/// </summary>
		private readonly Dictionary<string, ISystemKeyData> askSelections;

		/// <summary>
		/// Constructor
		/// </summary>
		public SubmitCMSCLicenseAssignmentBatchOp()
			: base(null)
		{
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="targetRadios">targetRadios</param>
        /// <param name="selectedEidDetail">selected EID details</param>
        /// <param name="userSelectedKeys">user selected system keys</param>
        /// <param name="featureType">feature type</param>
		public SubmitCMSCLicenseAssignmentBatchOp(List<RadioBase> targetRadios, List<EIDDetail> selectedEidDetail, Dictionary<string, ISystemKeyData> userSelectedKeys = null, int featureType = 0)
            : base(null)
        {
            this.TargetRadios = targetRadios;
            this.SelectedEidDetail = selectedEidDetail;
            // TargetRadios and SelectedItems refer to the same list, and OnDoWork iterates
            // TargetRadios.
            this.SelectedItems = targetRadios;
            askSelections = userSelectedKeys;
        }

		/// <summary>
		/// Gets or sets Target Radios
		/// </summary>
		public List<RadioBase> TargetRadios { get; set; }

		/// <summary>
		/// The same EIDs are submitted for every target radio; their objects are modified in place
		/// as radios succeed.
		/// </summary>
		public List<EIDDetail> SelectedEidDetail { get; set; }

		/// <summary>
		/// Gets the Type
		/// </summary>
		public override JobType Type
		{
			get { return JobType.SubmitLicenseAssignment; }
		}

		public override string JobName
		{
			get { return Resources.JobType_SubmitLicenseAssignment; }
		}

		protected override void OnDoWork(DoWorkEventArgs e)
		{
            int progress = 0;
            // Example: with two EIDs whose AvailableCount is 5 and three radios where the second
            // reports DuplicatedAssignment, both counts end at 3, because only the first and third
            // radios set assigned.
            foreach (RadioBase rd in TargetRadios)
            {
                // A cancel request stops the loop before the next radio; earlier assignments and
                // count decrements are kept.
                if (this.CancellationPending)
                {
                    return;
                }
                bool assigned = false;
                try
                {
                    CFSUpdateResult cfsRr = null;
                    cfsRr = ConfigModeWork(rd);
                    // assigned is set before the view-cache call, so an exception thrown by
                    // CFSNotifyViewCacheLicenseChanged still counts the radio as assigned and also
                    // writes a FAILED record.
                    assigned = true;

                    ViewCacheNotifier.CFSNotifyViewCacheLicenseChanged(cfsRr, true);
                }
                catch (CommonException ex)
                {
                    // A DuplicatedAssignment error is recorded as COMPLETED with no error code,
                    // but assigned stays false, so the EID counts are not lowered for that radio.
                    if(ex.ErrorCode == (int)Pritatro.Common.CustomException.CollectRadioConfigCommonErrorCodeEnum.DuplicatedAssignment)
                    {
                        BatchOperationJob commonExceptionJob = new BatchOperationJob();
                        commonExceptionJob.JobContainerUuid = this.JobContainerGuid;
                        commonExceptionJob.JobDescription = rd.SerialNumber;
                        commonExceptionJob.JobStatus = JobStatus.COMPLETED;
                        commonExceptionJob.ErrorCode = null;
                        ServiceContainer.Instance.RadioLicenseService.AddBatchOperationJob(commonExceptionJob);
                    }
                    else
                    {
                        // Any other CommonException becomes a FAILED record with its code, its
                        // message and, when present, its parameters joined into one string.
                        BatchOperationJob commonExceptionJob = new BatchOperationJob();
                        commonExceptionJob.JobStatus = JobStatus.FAILED;
                        commonExceptionJob.ErrorCode = ex.ErrorCode;
                        commonExceptionJob.ErrorMessage = ex.Message;
                        if (ex.CommonExceptionData != null)
                        {
                            commonExceptionJob.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
                        }
                        commonExceptionJob.JobContainerUuid = this.JobContainerGuid;
                        commonExceptionJob.JobDescription = rd.SerialNumber;
                        commonExceptionJob.JobStatus = JobStatus.FAILED;
                        ServiceContainer.Instance.RadioLicenseService.AddBatchOperationJob(commonExceptionJob);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions other than CommonException are recorded as UnknownError with
                    // empty parameters and are written through ManageRadioLicenseService.
                    BatchOperationJob systemExceptionJob = new BatchOperationJob();
                    systemExceptionJob.ErrorCode = (int)CommonErrorCodeEnum.UnknownError;
                    systemExceptionJob.ErrorMessage = ex.Message;
                    systemExceptionJob.Parameters = string.Empty;
                    systemExceptionJob.JobContainerUuid = this.JobContainerGuid;
                    systemExceptionJob.JobDescription = rd.SerialNumber;
                    systemExceptionJob.JobStatus = JobStatus.FAILED;
                    ServiceContainer.Instance.ManageRadioLicenseService.AddBatchOperationJob(systemExceptionJob);
                }
                finally
                {
                    // AvailableCount of every selected EID goes down by one after each radio
                    // whose assignment succeeded.
                    if (assigned)
                    {
                        foreach (var edr in SelectedEidDetail)
                        {
                            edr.AvailableCount--;
                        }
                    }
                }
                // Progress advances once per radio visited, whatever the outcome.
                progress++;
                this.ReportProgress(progress);
            }
        }

        /// <summary>
        /// Picks the SubmitLicenseAssignment overload by serial number: a null map or a serial
        /// missing from askSelections uses the overload without a system key; otherwise, that
        /// radio's chosen key is passed along with the EIDs, the radio and this job's container id.
        /// </summary>
        private CFSUpdateResult ConfigModeWork(RadioBase rd)
        {
            CFSUpdateResult cfsRr = null;

            IManageRadioLicenseService manageRadioLicenseService = ServiceContainer.Instance.ManagePcrCmscLicenseService;

            if (askSelections != null && askSelections.Keys.Contains(rd.SerialNumber))
            {
                cfsRr = manageRadioLicenseService.SubmitLicenseAssignment(this.SelectedEidDetail, rd, this.JobContainerGuid, askSelections[rd.SerialNumber]);
            }
            else
            {
                cfsRr = manageRadioLicenseService.SubmitLicenseAssignment(this.SelectedEidDetail, rd, this.JobContainerGuid);
            }
            
            return cfsRr;
        }
	}
}
