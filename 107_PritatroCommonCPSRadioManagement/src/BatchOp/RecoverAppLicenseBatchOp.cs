/*
 * Runs application license recovery as a single-step batch job and logs the outcome as one
 * BatchOperationJob. On success it refreshes the app license entries in the view cache and records
 * a performed job that carries any warning text the service returned. On a CommonException it
 * records a failed job with the error code, message and parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TorlalioResources = Pritatro.CommonCPS.ResourceRepository.Resources;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class RecoverAppLicenseBatchOp : AbstractBatchOp<string>
    {
        public RecoverAppLicenseBatchOp()
            : base(null)
        {
            // One placeholder item gives the job a progress total of one step.
            SelectedItems = new List<string> { "Recover Application License" };
        }

        public override JobType Type => JobType.RecoverAppLicense;

        public override string JobName => TorlalioResources.JobType_RecoverAppLicense;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var batchOp = new BatchOperationJob();
            string infoErrorParas;
            try
            {
                ServiceContainer.Instance.AppLicenseService.RecoverAppLicense(out infoErrorParas, true);
                // The cache is refreshed only when the license list is non-null and non-empty.
                var featureInfo = this.LocalService.ListAppLicenses();
                if (featureInfo != null && featureInfo.Any())
                {
                    ViewCacheNotifier.NotifyViewCacheUpdateItems(featureInfo);
                }
            }
            catch (CommonException comExp)
            {
                batchOp.JobStatus = JobStatus.Failed;
                batchOp.ErrorCode = comExp.ErrorCode;
                batchOp.ErrorMessage = comExp.Message;
                if (comExp.CommonExceptionData != null)
                {
                    batchOp.Parameters = Common.CommonUtility.JobErrorParameterConverter.ConverterParameterArrayToString(comExp.CommonExceptionData.Paramters);
                }
                batchOp.JobContainerUuid = JobContainerGuid;
                batchOp.JobDescription = TorlalioResources.RMC_AppLicense;
                ServiceContainer.Instance.AppLicenseService.AddBatchOperationJob(batchOp);
                // The finally block still runs before this return, so progress reaches 1 on the
                // failure path too.
                return;
            }
            finally
            {
                // Runs after success, after a CommonException and when any other exception is
                // thrown; other exception types still propagate after it.
                Thread.Sleep(100);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                ReportProgress(1);
            }

            // Reached only when recovery and the cache refresh completed without throwing.
            batchOp.JobStatus = JobStatus.Performed;
            batchOp.JobContainerUuid = JobContainerGuid;
            batchOp.JobDescription = TorlalioResources.RMC_AppLicense;
            if (!string.IsNullOrEmpty(infoErrorParas))
            {
                batchOp.WarningMessage = infoErrorParas;
            }

            ServiceContainer.Instance.AppLicenseService.AddBatchOperationJob(batchOp);
        }
    }
}
