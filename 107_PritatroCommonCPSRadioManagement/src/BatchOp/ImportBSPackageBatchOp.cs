/*
 * Imports a list of package files one by one. Each path is analysed by the radio feature factory,
 * then checked and imported through the package management service. Each result is converted to a
 * UI model and sent to the view cache, as an update when an existing package was replaced and as
 * an addition otherwise. A CommonException for one file becomes a failed job for that file, and
 * the loop goes on to the next one.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Common.CommonUtility;
using System;
using RFResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class ImportBSPackageBatchOp:AbstractBatchOp<string>
    {
        public ImportBSPackageBatchOp(List<string> bsFileList) : base(null)
        {
            this.SelectedItems = bsFileList;
        }
        protected override void OnDoWork(System.ComponentModel.DoWorkEventArgs e)
        {
            int count = 0;
            // Each selected item is a file path. Progress counts files handled, whether they
            // succeeded or failed.
            foreach (string file in this.SelectedItems)
            {
                if (this.CancellationPending)              
                    return;
                
                Package package = null;

                try
                {
                    package = RadioFeatureOperationFactory.GetInstance().AnalysisPackageInfo(file);
                    // A missing package, RMFile or Url is turned into an exception here so it
                    // takes the same failure-job path as service errors. LegacyCommonException is
                    // a CommonException, as the assignment in the TGSA add operation shows.
                    if (package == null || package.RMFile == null || package.RMFile.Url == null)
                        throw new LegacyCommonException(ResourceRepository.Resources.RMC_PM_CpsDidntReturnInfo + " " + string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceRepository.Resources.RMC_PM_File0, file));
                    bool replacePackageSucess = false;

                    // The analysed Url is passed as the package location and the original path as
                    // the file name. The out flag tells whether an existing package was replaced.
                    PackageSummary pkg = ServiceContainer.Instance.PackageManagementService.CheckAndImportBacthPackage(this.JobContainerGuid, package.RMFile.Url,
                                                                        package, file, out replacePackageSucess);

                    if (pkg != null)
                    {
                        UIModels.BluetoothSensorFile sensorFile = ModelConverter.ToUiModel(pkg) as UIModels.BluetoothSensorFile;
                        if (replacePackageSucess)
                            ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<UIModels.BluetoothSensorFile>() { sensorFile });
                        else
                            ViewCacheNotifier.NotifyViewCacheAddItems(new List<UIModels.BluetoothSensorFile>() { sensorFile });
                    }


                }
                catch (Pritatro.Common.CustomException.CommonException cex)
                {
                    // The failure job names the file as its description and keeps the error code,
                    // the message and any converted parameters. It is added through the radio
                    // service under this job container.
                    BatchOperationJob failureJob = new BatchOperationJob();
                    failureJob.JobDescription = file;
                    failureJob.ErrorCode = cex.ErrorCode;
                    failureJob.ErrorMessage = cex.Message;
                    if (cex.CommonExceptionData != null)
                    {
                        failureJob.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(cex.CommonExceptionData.Paramters);
                    }
                    failureJob.JobStatus = JobStatus.COMPLETED_FAILURE;
                    failureJob.JobContainerUuid = this.JobContainerGuid;
                    ServiceContainer.Instance.RadioService.AddBatchOperationJob(failureJob);
                }

                count++;
                this.ReportProgress(count);
            }
        }

        public override JobType Type
        {
            get
            {
                return JobType.BS_PACKAGE_IMPORT;
            }
        }

        public override string JobName
        {
            get { return RFResourceRepository.PCRRFResources.RMC_ImportBSPackage; }
        }
    }
}
