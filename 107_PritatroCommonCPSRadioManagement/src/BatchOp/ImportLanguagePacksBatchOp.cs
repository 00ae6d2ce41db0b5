/*
 * Imports a list of language packages one by one, asking PackageManagementService to check and
 * import each one from its RMFile URL. It then adds the package to the view cache, or updates it
 * if an existing one was overridden. A label made from the file name plus language or name and
 * version is used both for the import call and as the job description on failure. A
 * CommonException records a failed BatchOperationJob and the loop moves on, while cancellation
 * ends the loop before the next package is imported.
 */
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class ImportLanguagePacksBatchOp : AbstractBatchOp<Package>
    {
        public ImportLanguagePacksBatchOp(List<Package> lpList) : base(null)
        {
            // Passing null to the base constructor means no test parameters are used.
            SelectedItems = lpList;
        }

        public override JobType Type
        {
            get { return JobType.Import_LP; }
        }
        public override string JobName
        {
            get { return Resources.RMC_PM_ImportLanguagePacks; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int processedCount = 0;

            foreach (var lpPackage in SelectedItems)
            {
                // Package types other than the two handled below keep an empty label.
                string fileName = string.Empty;
                // FileInfo.Name keeps only the last path segment of the URL. For example, a URL
                // ending in "lp\pack.lp" gives "pack.lp".
                string filelePath = new FileInfo((lpPackage).RMFile.Url).Name;
                if (lpPackage is ASTROLanguagePack)
                {
                    ASTROLanguagePack astroLanguagePack = lpPackage as ASTROLanguagePack;
                    // For example, "pack.lp" with language "en" and version "1.0" gives
                    // "pack.lp(en_1.0)".
                    fileName = filelePath + "(" + astroLanguagePack.PackageLanguage + "_" + astroLanguagePack.PackageVersion + ")";
                }
                else if (lpPackage is PCRLanguagePack)
                {
                    PCRLanguagePack pcrLanguagePack = lpPackage as PCRLanguagePack;
                    fileName = filelePath + "(" + pcrLanguagePack.PackageName + "_" + pcrLanguagePack.PackageVersion + ")";
                }

                //if cancelation pending, quit the process.
                if (this.CancellationPending)
                    return;

                try
                {
                    var isOverride = false;
                    var packageSummary = ServiceContainer.Instance.PackageManagementService.CheckAndImportBacthPackage(this.JobContainerGuid, lpPackage.RMFile.Url, lpPackage, fileName, out isOverride);
                    if (packageSummary != null)
                    {
                        var lp = packageSummary.ToUiModel() as LanguagePack;
                        if (isOverride)
                        {
                            ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<LanguagePack>() { lp });
                        }
                        else
                        {
                            ViewCacheNotifier.NotifyViewCacheAddItems(new List<LanguagePack>() { lp });
                        }
                    }
                }
                catch (CommonException commonException)
                {
                    var job = new BatchOperationJob();
                    job.JobDescription = fileName;

                    job.ErrorCode = commonException.ErrorCode;
                    job.ErrorMessage = commonException.Message;

                    if (commonException.CommonExceptionData != null)
                        job.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(commonException.CommonExceptionData.Paramters);

                    job.JobStatus = JobStatus.Failed;
                    job.JobContainerUuid = this.JobContainerGuid;

                    ServiceContainer.Instance.RadioService.AddBatchOperationJob(job);

                }
                // Reached after both success and a handled failure, so each package is counted
                // once.
                processedCount++;
                ReportProgress(processedCount);
            }

        }
    }
}
