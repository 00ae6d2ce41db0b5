/*
 * Imports a list of voice announcement package files as a background batch job, one file at a
 * time. Each file is analysed, then imported through the package management service using the
 * analysed file URL. The returned summary is converted to a VoiceAnnouncement and either updated
 * in or added to the view cache. A CommonException is stored as a failed BatchOperationJob that
 * keeps the exception's own error code and message. Progress is reported after every file, and
 * cancellation is checked before each one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class ImportVAPackageBatchOp : AbstractBatchOp<string>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public ImportVAPackageBatchOp(List<string> vaFileList)
            : base(null)
        {
            // These are the file paths that OnDoWork walks in order.
            SelectedItems = vaFileList;
        }

        public override JobType Type
        {
            get { return JobType.ImportVAPackage; }
        }

        public override string JobName
        {
            get { return Resources.RMC_ImportVAPackage; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Counts files that are finished, whether they succeeded or failed, and is passed to
            // ReportProgress.
            int processedCount = 0;
            foreach (string fileName in SelectedItems)
            {
                // This is for cancel.
                if (CancellationPending)
                {
                    // Returning here leaves the rest of the files unprocessed and records no jobs
                    // for them.
                    return;
                }

                Package analysisPackage = null;
                try
                {
                    analysisPackage = RadioFeatureOperationFactory.GetInstance().AnalysisPackageInfo(fileName);
                    // The import call below needs the file URL, so a missing package, file or URL
                    // stops this file before that call.
                    if (analysisPackage == null || analysisPackage.RMFile == null || analysisPackage.RMFile.Url == null)
                    {
                        throw new LegacyCommonException(Resources.RMC_PM_CpsDidntReturnInfo + " " + string.Format(CultureInfo.CurrentCulture, Resources.RMC_PM_File0, fileName));
                    }
                    // Set by the service, and it chooses between updating and adding in the view
                    // cache.
                    bool isUpdate = false;
                    PackageSummary packageSummary = ServiceContainer.Instance.PackageManagementService.CheckAndImportBacthPackage(JobContainerGuid, analysisPackage.RMFile.Url, analysisPackage, fileName, out isUpdate);
                    // A null summary means no view cache change, but the file is still counted.
                    if (packageSummary != null)
                    {
                        // The 'as' cast gives null if the converted model is not a
                        // VoiceAnnouncement.
                        VoiceAnnouncement ret = ModelConverter.ToUiModel(packageSummary) as VoiceAnnouncement;
                        if (isUpdate)
                        {
                            ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<VoiceAnnouncement> { ret });
                        }
                        else
                        {
                            ViewCacheNotifier.NotifyViewCacheAddItems(new List<VoiceAnnouncement> { ret });
                        }
                    }
                }
                catch (CommonException commonException)
                {
                    BatchOperationJob job = new BatchOperationJob();
                    // The file name is the description, so the failure record can be matched to
                    // its file.
                    job.JobDescription = fileName;
                    // Keeps the exception's own code and message instead of a fixed one.
                    job.ErrorCode = commonException.ErrorCode;
                    job.ErrorMessage = commonException.Message;
                    if (commonException.CommonExceptionData != null)
                    {
                        job.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(commonException.CommonExceptionData.Paramters);
                    }
                    job.JobStatus = JobStatus.Failure;
                    // Uses the container GUID also passed to the import call, which groups this
                    // failure with the rest of the batch.
                    job.JobContainerUuid = JobContainerGuid;
                    ServiceContainer.Instance.RadioService.AddBatchOperationJob(job);
                }

                // Reached after a success or after a caught failure, so each file is counted once.
                ++processedCount;

                ReportProgress(processedCount);
            }
        }
    }
}
