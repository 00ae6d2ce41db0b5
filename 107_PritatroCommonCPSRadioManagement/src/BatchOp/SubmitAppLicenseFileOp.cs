/*
 * Uploads one application license file to the app license service, as a batch job with a single
 * item. The constructor stores the file bytes and gives SelectedItems one placeholder entry, so
 * the loop in OnDoWork runs exactly once. That run submits the bytes and records a COMPLETED job.
 * It then reloads the app license list from LocalService and pushes it to the view cache as
 * updated FeatureInfo items. A CommonException is recorded as a FAILED job instead.
 */
namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.Common.CustomException;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.Common.CommonUtility;

    /// <summary>
    /// Licence upload/submit operation
    /// </summary>
    public class SubmitAppLicenseFileOp : AbstractBatchOp<string>
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="licenseFile">License file</param>
        public SubmitAppLicenseFileOp(byte[] licenseFile)
            : base(null)
        {
            // The array reference is kept rather than copied, so the bytes submitted are whatever
            // the array holds when OnDoWork runs.
            this.LicenseFileContent = licenseFile;
            // "File" is only a placeholder that gives the job one item; the loop never reads it.
            this.SelectedItems = new List<string>() { "File" };
        }

        /// <summary>
        /// Gets or sets LicenseFileContent
        /// </summary>
        public byte[] LicenseFileContent { get; set; }

        /// <summary>
        /// Gets Type
        /// </summary>
        public override JobType Type
        {
            get { return JobType.SubmitAppLicenseFile; }
        }

        public override string JobName
        {
            get { return Resources.JobType_SubmitAppLicenseFile; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // There is no cancellation check, so once OnDoWork starts, the single submission
            // always runs.
            foreach (var item in this.SelectedItems)
            {
                // The service is fetched before the try so that the catch block can write its
                // failure record through the same instance.
                ILicenseService appLicenseService = ServiceContainer.Instance.AppLicenseService;
                try
                {
                    appLicenseService.SubmitAppLicenseFile(this.LicenseFileContent);
                    BatchOperationJob job = new BatchOperationJob();
                    job.JobContainerUuid = this.JobContainerGuid;
                    job.JobDescription = Resources.RMC_AppLicense;
                    job.JobStatus = JobStatus.COMPLETED;
                    appLicenseService.AddBatchOperationJob(job);
                    // The license list is reloaded after the upload so the view cache shows what
                    // the upload produced.
                    var licenseList = this.LocalService.ListAppLicenses();
                    ViewCacheNotifier.NotifyViewCacheUpdateItems<FeatureInfo>(licenseList);
                }
                catch (CommonException ex)
                {
                    // Unlike the success record, this one carries the exception's code, its
                    // message and, when present, its parameters joined into one string.
                    BatchOperationJob exceptionJob = new BatchOperationJob();
                    exceptionJob.JobStatus = JobStatus.FAILED;
                    exceptionJob.ErrorCode = ex.ErrorCode;
                    exceptionJob.ErrorMessage = ex.Message;
                    if (ex.CommonExceptionData != null)
                    {
                        exceptionJob.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
                    }
                    exceptionJob.JobDescription = Resources.RMC_AppLicense;
                    exceptionJob.JobContainerUuid = this.JobContainerGuid;
                    appLicenseService.AddBatchOperationJob(exceptionJob);
                }

                // Progress is reported as 1 after the attempt, whether it succeeded or failed with
                // a CommonException; other exception types are not caught here.
                this.ReportProgress(1);
            }
            
            
        }
    }
}
