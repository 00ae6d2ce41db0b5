/*
 * Restores the licenses on the selected radios as a background batch job, working one radio serial
 * number at a time. The constructor reduces the selected licenses to their distinct serial
 * numbers, and OnDoWork walks those serials in order. For each serial it gathers every selected
 * license with that serial and passes them to RestoreDevice, together with the user-chosen key for
 * that serial if there is one, then sends the result to the view cache. A failure on one serial is
 * stored as a failed batch operation job under JobContainerGuid, and the loop goes on to the next
 * serial.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ASK.Interface;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.CustomException;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class RestoreRadioLicenseBatchOp : AbstractBatchOp<string>
    {
        /// <summary>
        /// Optional map from serial number to the key data the user picked; when null or lacking a
        /// serial, RestoreDevice gets a null key.
        /// </summary>
        private readonly Dictionary<string, ISystemKeyData> askSelections;

        #region public method

        public RestoreRadioLicenseBatchOp(List<RadioLicenseBase> selectRadioLicenses, Dictionary<string, ISystemKeyData> userSelectedKeys = null)
            : base(null)
        {
            SelectRadioLicenses = selectRadioLicenses;
            if (selectRadioLicenses.Any())
            {
                // Distinct turns several licenses on one radio into one work item: serials A, A, B
                // give Radios = [A, B], so the job makes two restore calls.
                Radios = selectRadioLicenses.Select(license => license.SerialNumber).Distinct().ToList();
            }
            SelectedItems = Radios;

            this.askSelections = userSelectedKeys;
        }

        public List<RadioLicenseBase> SelectRadioLicenses { get; set; }

        public List<string> Radios { get; set; }

        public override JobType Type
        {
            get { return JobType.RestoreRadioLicense; }
        }

        public override string JobName
        {
            get { return Resources.JobType_RestoreRadioLicense; }
        }

        #endregion

        #region implement method

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int progressValue = 0;
            foreach (var serialNumber in Radios)
            {
                // Cancelling stops before the next serial without reporting more progress; serials
                // already restored stay restored.
                if (CancellationPending)
                {
                    return;
                }

                // Measurer may be null, and then every sub-measurer is null too; a using block
                // accepts null, so measuring simply turns off.
                using (IAutomaticPerformanceMeasurer licenseMeasurer = Measurer?.StartAutomaticSubMeasurer(new OperationInfo("Restore License")
                                                              .AddOrUpdateParameter("Serial Number",
                                                                                    serialNumber))) 
                {
                    try
                    {
                        // All licenses of this serial go together so the device is restored in one
                        // call.
                        List<RadioLicenseBase> sameRadios =
                            SelectRadioLicenses.Where(license => license.SerialNumber == serialNumber).ToList();
                        IManageRadioLicenseService manageRadioLicenseService =
                            ServiceContainer.Instance.ManageRadioLicenseService;
                        EntityModel.GenericModel.CFSUpdateResult result = null;
                        using (licenseMeasurer?.StartAutomaticSubMeasurer("Restore Device"))
                        {
                            if (askSelections!=null && askSelections.Keys.Contains(serialNumber))
                            {
                                result = manageRadioLicenseService.RestoreDevice(sameRadios,
                                    JobContainerGuid, askSelections[serialNumber]);
                            }
                            else
                            {
                                result = manageRadioLicenseService.RestoreDevice(sameRadios,
                                    JobContainerGuid,null);
                            }
                        }

                        using (licenseMeasurer?.StartAutomaticSubMeasurer("Notify Cache"))
                        {
                            // The cache is told only after RestoreDevice returns; if the restore
                            // throws, control jumps to a catch and no notification is sent.
                            ViewCacheNotifier.CFSNotifyViewCacheLicenseChanged(result, true); 
                        }
                    }
                    catch (CommonException commonException)
                    {
                        BatchOperationJob job = new BatchOperationJob()
                        {
                            JobStatus = JobStatus.Failed,
                            ErrorCode = commonException.ErrorCode,
                            ErrorMessage = commonException.Message,
                            JobContainerUuid = JobContainerGuid,
                            JobDescription = serialNumber,
                        };
                        job.JobStatus = JobStatus.Failed;

                        // Error parameters are stored only when the exception carries data;
                        // otherwise Parameters is left unset.
                        if (commonException.CommonExceptionData != null)
                        {
                            job.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(commonException.CommonExceptionData.Paramters);
                        }

                        ServiceContainer.Instance.RadioLicenseService.AddBatchOperationJob(job);
                    }
                    catch (Exception exc)
                    {
                        // Any other exception is recorded with error code 1 and empty parameters,
                        // so one bad radio does not end the batch.
                        BatchOperationJob job = new BatchOperationJob()
                        {
                            ErrorCode = 1,
                            ErrorMessage = exc.Message,
                            Parameters = string.Empty,
                            JobContainerUuid = JobContainerGuid,
                            JobDescription = serialNumber,
                            JobStatus = JobStatus.Failed
                        };

                        ServiceContainer.Instance.ManageRadioLicenseService.AddBatchOperationJob(job);
                    }

                    // Progress counts every serial handled, whether it succeeded or failed, so the
                    // final value equals the number of serials processed.
                    progressValue++;
                    ReportProgress(progressValue);
                }
            }
        }



        #endregion
    }
}
