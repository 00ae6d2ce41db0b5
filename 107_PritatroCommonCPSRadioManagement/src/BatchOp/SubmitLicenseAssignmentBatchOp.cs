/*
 * Submits license assignments for a list of radios, one radio per iteration, using the caller's
 * selected EID details and, when one exists for the radio, the system key the user picked for that
 * radio's serial number. It runs either as a background batch through OnDoWork or synchronously
 * through DoWork. DoWork creates the job container first and turns on a check that the radio
 * supports the selected EIDs. Each radio's work is timed under nested performance sub-measurers,
 * and its result is sent to the view cache as a license change. Failures become failed
 * BatchOperationJob entries instead of stopping the loop, and progress advances for every radio
 * attempted.
 */
using ASK.Interface;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using EntityModel.GenericModel;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.CustomException;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    using CommonUtility = Pritatro.CommonCPS.Common.CommonUtility;
    public class SubmitLicenseAssignmentBatchOp : AbstractBatchOp<RadioBase>
    {
        /// <summary>
        /// Keyed by radio serial number; null means no user-selected keys, so every radio uses the
        /// submit overload without a key.
        /// </summary>
        private readonly Dictionary<string, ISystemKeyData> _askSelections;
        /// <summary>
        /// Passed through unchanged to the available-devices count in IsRadioSupportSelectedEID;
        /// defaults to 0.
        /// </summary>
        private readonly int _featureType;

        private Dictionary<Guid, Dictionary<string, Guid>> _newTemplateDic;

        public SubmitLicenseAssignmentBatchOp(List<RadioBase> targetRadios, List<EIDDetail> selectedEidDetail, Dictionary<string, ISystemKeyData> userSelectedKeys = null, int featureType = 0)
            : base(null)
        {
            // TargetRadios and SelectedItems hold the same list; OnDoWork iterates TargetRadios.
            TargetRadios = targetRadios;
            SelectedEidDetail = selectedEidDetail;
            SelectedItems = targetRadios;
            _askSelections = userSelectedKeys;
            _featureType = featureType;
        }

        private List<RadioBase> TargetRadios { get; }

        private List<EIDDetail> SelectedEidDetail { get; }

        /// <summary>
        /// Set to true only by DoWork; on the background path it stays false, so ConfigModeWork
        /// skips the support check.
        /// </summary>
        private bool IsSingleRadioOperation { get; set; }

        public override JobType Type => JobType.SubmitLicenseAssignment;

        public override string JobName => Resources.JobType_SubmitLicenseAssignment;

        /// <summary>
        /// The flag is set and the job container is created before any radio is processed. OnDoWork
        /// is called with null, which works because it never reads its argument. The container is
        /// returned so the caller can look up the jobs recorded under it.
        /// </summary>
        public BatchOperationJobContainer DoWork()
        {
            this.IsSingleRadioOperation = true;
            var jobContainer = AddBatchJobContainer();

            OnDoWork(null);
            return jobContainer;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // A fresh dictionary for each run, so entries from an earlier run are not carried
            // over.
            _newTemplateDic = new Dictionary<Guid, Dictionary<string, Guid>>();

            var progress = 0;

            // A using statement on a null measurer is allowed, so when Measurer is null the ?.
            // gives null and this radio runs untimed. Otherwise the sub-measurer is tagged with
            // the serial number and disposed at the end of each iteration, including the early
            // return on cancellation.
            foreach (var rd in TargetRadios)
            using (var wwsMeasurer = Measurer?.StartAutomaticSubMeasurer( new OperationInfo(
                    OperationType.SubmitLicense,
                    null
                ).AddOrUpdateParameter("Serial Number", rd.SerialNumber)))
            {
                //Cancel
                if (CancellationPending)
                {
                    // Radios after this point are neither submitted nor logged.
                    return;
                }

                try
                {
                    #region do batch

                    CFSUpdateResult result = null;

                    using (var submitMeasurer = wwsMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(
                        OperationType.SubmitLicense,
                        "Submit license")))
                    {
                        // On the DoWork path this can throw for a radio that fails the support
                        // check; control then goes to a catch block and the notification below is
                        // skipped.
                        result = ConfigModeWork(rd);
                    }

                    using (var noticyViewMeasurer = wwsMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(
                        OperationType.SubmitLicense,
                        "Notify View")))
                    {
                        // Reached only when ConfigModeWork returned without throwing.
                        ViewCacheNotifier.CFSNotifyViewCacheLicenseChanged(result, true);
                    }
                    
                    #endregion
                }
                catch (CommonException ce)
                {
                    #region Add Batch Job

                    // A CommonException is logged through RadioLicenseService, with its error
                    // code, message and optional parameters.
                    var job = new BatchOperationJob
                    {
                        JobStatus = JobStatus.Failed,
                        ErrorCode = ce.ErrorCode,
                        ErrorMessage = ce.Message,
                        JobContainerUuid = JobContainerGuid, 
                        JobDescription = rd.SerialNumber
                    };

                    if (ce.CommonExceptionData != null)
                    {
                        job.Parameters = CommonUtility.JobErrorParameterConverter.ConverterParameterArrayToString(ce.CommonExceptionData.Paramters);
                    }

                    ServiceContainer.Instance.RadioLicenseService.AddBatchOperationJob(job);

                    #endregion
                }
                catch (Exception ex)
                {
                    #region Add Batch job

                    // Any other exception from the try block is recorded with error code 1 and
                    // empty parameters, through ManageRadioLicenseService.
                    var job = new BatchOperationJob
                    {
                        ErrorCode = 1,
                        ErrorMessage = ex.Message,
                        Parameters = string.Empty,
                        JobDescription = rd.SerialNumber,
                        JobContainerUuid = JobContainerGuid,
                        JobStatus = JobStatus.Failed
                    };
                     ServiceContainer.Instance.ManageRadioLicenseService.AddBatchOperationJob(job);

                    #endregion
                }

                #region Report progress

                // Runs after success and after either kind of failure: five radios with one
                // failure still report 1 through 5.
                progress++;

                ReportProgress(progress);

                #endregion
            }
        }

        /// <summary>
        /// Makes the same key choice as ConfigModeWork, but also passes _newTemplateDic to the
        /// service.
        /// </summary>
        private CFSUpdateResult TemplateModeWork(RadioBase rd)
        {
            var licenseService = ServiceContainer.Instance.ManageRadioLicenseService;

            CFSUpdateResult result = null;

            if (_askSelections != null && _askSelections.Keys.Contains(rd.SerialNumber))
            {
                result = licenseService.SubmitLicenseAssignment(SelectedEidDetail, rd, _newTemplateDic, JobContainerGuid, _askSelections[rd.SerialNumber]);
            }
            else
            {
                result = licenseService.SubmitLicenseAssignment(SelectedEidDetail, rd, _newTemplateDic, JobContainerGuid);
            }

            return result;
        }
   
        private CFSUpdateResult ConfigModeWork(RadioBase rd)
        {
            var licenseService = ServiceContainer.Instance.ManageRadioLicenseService;

            // On the DoWork path, a radio the service does not count as available throws
            // LegacyCommonException with RadioDoesntSupportSelectedEID before anything is
            // submitted.
            if (this.IsSingleRadioOperation && !IsRadioSupportSelectedEID(rd.SerialNumber, rd.CurentGroupID, this.SelectedEidDetail, _featureType))
            {
                throw new LegacyCommonException(
                    CommonExceptionDataFactory.Create(
                        CommonErrorCode.RadioDoesntSupportSelectedEID));
            }

            CFSUpdateResult result = null;

           // The radio's own selected key is used when its serial number is present; otherwise the
           // overload without a key is called.
           if (_askSelections != null && _askSelections.Keys.Contains(rd.SerialNumber))
           {
                result = licenseService.SubmitLicenseAssignment(SelectedEidDetail, rd, JobContainerGuid, _askSelections[rd.SerialNumber]);
           }
           else
           {
                result = licenseService.SubmitLicenseAssignment(SelectedEidDetail, rd, JobContainerGuid);
           }
            return result;
        }

        /// <summary>
        /// Asks for the count of available devices among a one-entry serial list for the given
        /// group, EIDs and feature type. The radio is supported only when the count is exactly 1,
        /// so a count of 0, or any other value, returns false.
        /// </summary>
        private static bool IsRadioSupportSelectedEID(string serialNumber, Guid? groupUuid, List<EIDDetail> selectedEIDDetails, int featureType = 0)
        {
            var availabledeviceCount =
                    ServiceContainer.Instance.ManageRadioLicenseService.GetAvailableDevicesCount(groupUuid,
                            selectedEIDDetails,
                            new List<string>() { serialNumber },
                            featureType
                        );
            return availabledeviceCount == 1;
        }
    }
}
