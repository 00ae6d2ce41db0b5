/*
 * Converts each selected template into a configuration, adds each converted result to the view
 * cache, and logs a failed batch operation job for each template that throws a CommonException. A
 * runtime flag picks between two paths that share the same per-template loop. Both use one
 * TemplateConversionSequence for all templates, stop on cancellation, and report progress after
 * every template whether it succeeded or failed. The legacy path also clears the local Cpsb folder
 * once the loop finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.Operation.RadioConversion;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.CustomException;
using TorlalioResources = Pritatro.CommonCPS.ResourceRepository.Resources;
using Pritatro.CommonCPS.RadioManagement.Global;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class TemplateConversionBatchOp : AbstractBatchOp<TemplateBase>
    {
        public TemplateConversionBatchOp(IList<TemplateBase> templatesList)
            : base(null)
        {
            SelectedItems = templatesList;
        }

        public override JobType Type => JobType.TemplateConversion;

        public override string JobName => TorlalioResources.JobType_Template_Conversion;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // The flag is read once per run, so the whole job takes one path.
            if (RuntimeInfo.IsNewConvertTemplateToConfigEnabled)
            {
                OnDoWorkNew(e);
                return;
            }

            OnDoWorkLegacy(e);
        }

        protected void OnDoWorkNew(DoWorkEventArgs e)
        {
            var finishedStep = 0;
            var radioService = ServiceContainer.Instance.RadioService;
            // One sequence serves every template and is disposed when the loop ends or when a
            // cancellation return leaves the block.
            using (var conversionSequence = new TemplateConversionSequence())
            {
                foreach (var item in SelectedItems)
                {
                    if (CancellationPending)
                    {
                        return;
                    }
                    try
                    {
                        var taskId = JobContainerGuid;
                        var converted = conversionSequence.ConvertTemplate(item, taskId);
                        // A null conversion adds nothing to the view cache and logs no job, yet
                        // still counts toward progress.
                        if (converted != null)
                        {
                            var uiModels = new List<Configuration>
                            {
                                ModelConverter.ToUiModel(converted)
                            };
                            ViewCacheNotifier.NotifyViewCacheAddItems(uiModels);
                        }
                    }
                    catch (CommonException comExp)
                    {
                        // The job is named after the template; Parameters stays unset when the
                        // exception carries no data.
                        var batchJob =
                            new BatchOperationJob
                            {
                                JobDescription = item.Name
                            };
                        batchJob.ErrorCode = comExp.ErrorCode;
                        batchJob.ErrorMessage = comExp.Message;
                        if (comExp.CommonExceptionData != null)
                        {
                            batchJob.Parameters = Common.CommonUtility.JobErrorParameterConverter.ConverterParameterArrayToString(comExp.CommonExceptionData.Paramters);
                        }
                        batchJob.JobStatus = JobStatus.Failed;
                        batchJob.JobContainerUuid = JobContainerGuid;
                        radioService.AddBatchOperationJob(batchJob);
                    }
                    finally
                    {
                        // Runs for successes, null results and CommonException failures alike, so
                        // with four templates of which two fail, progress still reaches 4.
                        ++finishedStep;
                        ReportProgress(finishedStep);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same loop as OnDoWorkNew, except that it fetches the radio service per template
        /// and clears the local Cpsb folder afterwards.
        /// </summary>
        protected void OnDoWorkLegacy(DoWorkEventArgs e)
        {
            var finishedStep = 0;
            using (var conversionSequence = new TemplateConversionSequence())
            {
                foreach (var item in SelectedItems)
                {
                    if (CancellationPending)
                    {
                        // Returning here skips the folder clear at the end of the method.
                        return;
                    }

                    var radioService = ServiceContainer.Instance.RadioService;
                    try
                    {
                        var taskId = JobContainerGuid;
                        var converted = conversionSequence.ConvertTemplate(item, taskId);
                        if (converted != null)
                        {
                            var uiModels = new List<Configuration>
                            {
                                ModelConverter.ToUiModel(converted)
                            };
                            ViewCacheNotifier.NotifyViewCacheAddItems(uiModels);
                        }
                    }
                    catch (CommonException comExp)
                    {
                        var batchJob =
                            new BatchOperationJob
                            {
                                JobDescription = item.Name
                            };
                        batchJob.ErrorCode = comExp.ErrorCode;
                        batchJob.ErrorMessage = comExp.Message;
                        if (comExp.CommonExceptionData != null)
                        {
                            batchJob.Parameters = Common.CommonUtility.JobErrorParameterConverter.ConverterParameterArrayToString(comExp.CommonExceptionData.Paramters);
                        }
                        batchJob.JobStatus = JobStatus.Failed;
                        batchJob.JobContainerUuid = JobContainerGuid;
                        radioService.AddBatchOperationJob(batchJob);
                    }
                    finally
                    {
                        ++finishedStep;
                        ReportProgress(finishedStep);
                    }
                }
            }

            // Reached only when the loop finishes without cancellation and without an escaping
            // exception.
            MigrationOpUtility.Instance.ClearLocalFolder(FileType.Cpsb);
        }
    }
}
