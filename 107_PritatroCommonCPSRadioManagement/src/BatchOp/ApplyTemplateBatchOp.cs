/*
 * Applies one stored template to each target radio as a batch job. The template is loaded once.
 * For each radio, the loop checks cancellation and records a failure job if the template or radio
 * is missing or the hardware precheck fails. Otherwise it applies the template and pushes the
 * updated radio and template models to the view cache. A CommonException from applying becomes a
 * failure job for that radio and the loop goes on, while other exceptions end the job through the
 * base class's error handling.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.ComponentModel;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class ApplyTemplateBatchOp : AbstractBatchOp<RadioBase>
    {
        /// <summary>
        /// TargetDevices keeps the caller's list and is what the loop walks. SelectedItems receives
        /// clones of the same radios and sets the item count used for progress percentages.
        /// </summary>
        public ApplyTemplateBatchOp(IList<RadioBase> radios, System.Guid selTemplateID, CommandType cmdType) : base()
        {
            TargetDevices = radios;
            SelectedTemplateID = selTemplateID;
            SelectedItems = radios;
            this.CmdType = cmdType;
        }

        /// <summary>
        /// Leaves TargetDevices null and SelectedTemplateID empty, so these must be set before the
        /// job runs.
        /// </summary>
        public ApplyTemplateBatchOp()
            : base()
        {

        }

        public IList<RadioBase> TargetDevices { get; set; }

        public System.Guid SelectedTemplateID { get; set; }

        public CommandType CmdType { get; set; }

        public override JobType Type
        {
            get
            {
                return JobType.ApplyTemplate;
            }
        }

        public override string JobName
        {
            get
            {
                return ResourceRepository.Resources.ApplyTemplateJobName;
            }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var templateService = Pritatro.CommonCPS.RadioManagement.SharedServices.ServiceContainer.Instance.TemplateService;
            Template template = templateService.GetTemplateRawData(this.SelectedTemplateID, true);
                int count = 0;
                foreach (RadioBase radioItem in this.TargetDevices)
                {
                // Checked before each radio, so a cancel takes effect between radios and leaves
                // the remaining radios untouched.
                if (CancellationPending)
                {
                    return;
                }

                // With no template, every radio gets its own template-not-exists job and still
                // counts toward progress.
                if (template == null)
                    {
                        BatchOperationJob batchOperationJob = new BatchOperationJob()
                        {
                            JobStatus = JobStatus.Finished,
                            ErrorCode = (int)CommonErrorCode.RMCErrorTemplateIsNotExists,
                            ErrorMessage = System.Enum.GetName(typeof(CommonErrorCode), CommonErrorCode.RMCErrorTemplateIsNotExists),
                            JobDescription = radioItem.SerialNumber,
                        Parameters = string.Empty,
                            JobContainerUuid = this.JobContainerGuid
                        };
                        templateService.AddBatchOperationJob(batchOperationJob);
                        count++;
                        ReportProgress(count); continue;
                    }

                    // The radio is reloaded from the server by its ID, which must have a value.
                    Radio radio = ServerAccessor.GetInstance().GetRadioByDeviceUuid(radioItem.ID.Value, true);
                    if (radio == null)
                    {
                        BatchOperationJob batchOperationJob = new BatchOperationJob()
                        {
                            JobStatus = JobStatus.Finished,
                            ErrorCode = (int)CommonErrorCode.RMCErrorRadioIsNotExists,
                        JobDescription = radioItem.SerialNumber,
                        Parameters = string.Empty,
                            JobContainerUuid = this.JobContainerGuid
                        };
                        templateService.AddBatchOperationJob(batchOperationJob);
                        continue;
                    }

                    string error = string.Empty;

                    // On failure, error holds the text stored as the job's message under the
                    // hardware-mismatch code.
                    bool precheckSuccess = templateService.PrecheckForApplyTemplate(template, radio, CmdType, template.Uuid, radioItem, out error);

                    if (!precheckSuccess)
                    {
                        BatchOperationJob batchOperationJob = new BatchOperationJob()
                        {
                            JobStatus = JobStatus.Finished,
                            ErrorCode = (int)CommonErrorCode.RMCErrorHardwareNotMatch,
                            ErrorMessage = error,
                        JobDescription = radioItem.SerialNumber,
                        Parameters = string.Empty,
                            JobContainerUuid = this.JobContainerGuid
                        };
                        templateService.AddBatchOperationJob(batchOperationJob);
                        continue;
                    }

                    try
                    {
                        RadioInfoForApplyTemplate radioInfoForApplyTemplate = templateService.GetRadioInfoForApplyTemplate(radio, template);
                        ValidateEntitySet validateEntitySetForApplyTemplate = templateService.GetValidateEntitySetForApplyTemplate(radio, template);
                        System.Guid templateUuid = System.Guid.Empty;
                        // The template the radio was linked to before applying is captured now, so
                        // its summary can be refreshed in the view once the apply has run.
                        if (radio.WorkingCodeplug != null)
                        {
                            if (radio.WorkingCodeplug.TemplateUuid.HasValue)
                            {
                                templateUuid = radio.WorkingCodeplug.TemplateUuid.Value;
                            }
                        }
                        // result.Key and result.Value are the updated radio and template entities;
                        // either may be null, and only non-null ones are sent to the view cache.
                        var result = templateService.ApplyTemplateToRadio(this.JobContainerGuid, template.Uuid, radioInfoForApplyTemplate, radio.SerialNumber, validateEntitySetForApplyTemplate);
                        if (templateUuid != System.Guid.Empty)
                        {
                            var templateSummary = ServerAccessor.GetInstance().GetTemplateSummary(templateUuid);
                            base.ViewCacheNotifier.NotifyViewCacheUpdateItems(
                                    new List<TemplateBase>() { templateSummary.ToUiModel() });
                        }
                        if (result.Key != null)
                        {
                            RadioBase updateRadio = result.Key.ToUiModel();
                            base.ViewCacheNotifier.NotifyViewCacheUpdateItems(
                                    new List<RadioBase>() { updateRadio });
                        }
                        if (result.Value != null)
                        {
                            TemplateBase updateTemplate = result.Value.ToUiModel();
                            base.ViewCacheNotifier.NotifyViewCacheUpdateItems(
                                    new List<TemplateBase>() { updateTemplate });
                        }
                    }
                    catch (Pritatro.Common.CustomException.CommonException ex)
                    {
                        // A failure on one radio is recorded as a job with the exception's code,
                        // message and parameters, and the loop carries on to the next radio.
                        BatchOperationJob job = new BatchOperationJob()
                        {
                            ErrorCode = ex.ErrorCode,
                            ErrorMessage = ex.Message
                        };

                        if (ex.CommonExceptionData != null)
                        {
                            job.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
                        }
                    job.JobContainerUuid = this.JobContainerGuid;
                    job.JobDescription = radioItem.SerialNumber;
                    templateService.AddBatchOperationJob(job);
                    }
                // Reached after a successful apply or a recorded CommonException; count drives the
                // percentage in ReportProgress.
                count++;
                ReportProgress(count);
            }

            }

        }
}
