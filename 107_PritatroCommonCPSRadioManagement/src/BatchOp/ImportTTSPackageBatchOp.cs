/*
 * Imports a list of text-to-speech package files as a background batch job, one file at a time in
 * list order. For each file it analyses the package, hands the analysed package and its file URL
 * to the package management service, and tells the view cache to add or update the resulting item.
 * A CommonException for one file is stored as a failed BatchOperationJob under the job container,
 * and the loop moves on to the next file. Progress is the running count of finished files, and
 * cancellation is checked before each file.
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
    public class ImportTTSPackageBatchOp : AbstractBatchOp<string>
    {
        /// <summary>
        /// Stored on every failed job from this operation in place of the exception's own code,
        /// together with the RMC_InvalidTTSFile message.
        /// </summary>
        private const int InvalidTTSFileErrorCode = 2181;

        /// <summary>
        /// ctor.
        /// </summary>
        public ImportTTSPackageBatchOp(List<string> ttsFileList)
            : base(null)
        {
            // These are the file paths that OnDoWork walks in order.
            SelectedItems = ttsFileList;
        }

        public override JobType Type
        {
            get { return JobType.ImportTTSPackage; }
        }

        public override string JobName
        {
            get { return Resources.RMC_ImportTTSPackage; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Counts files that are finished, whether they succeeded or failed, so after the third
            // file ReportProgress receives 3.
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
                    bool isUpdate = false;
                    // The service sets isUpdate, and it decides below whether the view cache
                    // updates an existing item or adds a new one.
                    PackageSummary packageSummaryImpactOnHistoricalVersion = ServiceContainer.Instance.PackageManagementService.CheckAndImportBacthPackage(JobContainerGuid, analysisPackage.RMFile.Url, analysisPackage, fileName, out isUpdate);
                    // A null summary means nothing is sent to the view cache, but the file still
                    // counts as processed.
                    if (packageSummaryImpactOnHistoricalVersion != null)
                    {
                        // The 'as' cast gives null if the converted model is not a TextToSpeech,
                        // and that null is what goes into the notification list.
                        TextToSpeech ret = ModelConverter.ToUiModel(packageSummaryImpactOnHistoricalVersion) as TextToSpeech;
                        if (isUpdate)
                        {
                            ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<TextToSpeech> { ret });
                        }
                        else
                        {
                            ViewCacheNotifier.NotifyViewCacheAddItems(new List<TextToSpeech> { ret });
                        }
                    }
                }
                catch (CommonException commonException)
                {
                    // The file name is the description, which ties the failure record to the file
                    // that caused it.
                    BatchOperationJob job = new BatchOperationJob();
                    job.JobDescription = fileName;
                    job.ErrorCode = InvalidTTSFileErrorCode;
                    job.ErrorMessage = Resources.RMC_InvalidTTSFile;
                    if (commonException.CommonExceptionData != null)
                    {
                        // Exception parameters are turned into a single string, and only when the
                        // exception carries data.
                        job.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(commonException.CommonExceptionData.Paramters);
                    }
                    job.JobStatus = JobStatus.Failure;
                    // Uses the same container GUID that was passed to the import call, so failures
                    // and imports share one job container.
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
