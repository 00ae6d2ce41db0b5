/*
 * Imports a list of configuration package files one by one. Each path is analysed into a Package,
 * then checked and imported through the package management service. The result is added to the
 * view cache, or updated there if it already existed. CommonException failures become failed
 * BatchOperationJob entries described by the file path. Cancellation is checked before each file,
 * and progress counts every file that got past that check.
 */
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;
using RFResourceRepository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class ImportWoCConfigFileBatchOp : AbstractBatchOp<string>
    {       
        /// <summary>
        /// The file paths become SelectedItems and are passed to the analysis and import calls as
        /// they are.
        /// </summary>
        public ImportWoCConfigFileBatchOp(List<string> wocFileList) : base(null)
        {
            this.SelectedItems = wocFileList;
        }
        
        public override JobType Type
        {
            get { return JobType.ImportRadioConfigurationPackage; }
        }

        public override string JobName
        {
            get { return PCRRFResources.RMC_ImportWOCPackage; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int count = 0;

            foreach (var packageLocation in SelectedItems)
            {
                if (CancellationPending)
                {
                    return;
                }
                Pritatro.CommonCPS.Server.EntityModel.Package package = null;
                try
                {
                    package = RadioFeatureOperationFactory.GetInstance().AnalysisWoCConfigFileInfo(packageLocation);

                    // Stops this file if the analysis gave no package, no RMFile, or no URL, and
                    // names the file in the message.
                    if (package == null || package.RMFile == null || package.RMFile.Url == null)
                    {
                        throw new LegacyCommonException(Resources.RMC_PM_CpsDidntReturnInfo
                                                        + " " + String.Format(CultureInfo.CurrentCulture, Resources.RMC_PM_File0, packageLocation));
                    }

                    bool isExists = false;

                    // isExists is set by the service and tells whether the package was already on
                    // the server. It selects the cache update path over the add path below.
                    PackageSummary serverModel = ServiceContainer.Instance.PackageManagementService.CheckAndImportBacthPackage(JobContainerGuid, package.RMFile.Url, package, packageLocation, out isExists);
                    if (serverModel != null)
                    {
                        // The converted summary is cast with as, so a conversion that is not a
                        // WoCConfigurationFile yields null here.
                        WoCConfigurationFile packagemodel = ModelConverter.ToUiModel(serverModel) as WoCConfigurationFile;
                        if (isExists)
                        {
                            ViewCacheNotifier.NotifyViewCacheUpdateItems<WoCConfigurationFile>(new List<WoCConfigurationFile> { packagemodel });
                        }
                        else
                        {
                            ViewCacheNotifier.NotifyViewCacheAddItems<WoCConfigurationFile>(new List<WoCConfigurationFile> { packagemodel });
                        }

                    }

                }
                catch (CommonException ex)
                {
                    // The failure entry is described by the file path, and its code, message and
                    // optional parameters come from the caught exception.
                    BatchOperationJob badJob = new BatchOperationJob() { JobDescription = packageLocation };
                    badJob.ErrorCode = ex.ErrorCode;
                    badJob.ErrorMessage = ex.Message;
                    if (ex.CommonExceptionData != null)
                    {
                        badJob.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
                    }
                    badJob.JobStatus = JobStatus.Fail;
                    badJob.JobContainerUuid = JobContainerGuid;
                    ServiceContainer.Instance.RadioService.AddBatchOperationJob(badJob);
                }
                // Runs for both imported and failed files, so 4 files with 1 failure still bring
                // progress to 4.
                count++;
                ReportProgress(count);
            }
        }
    }
}
