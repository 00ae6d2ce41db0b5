/*
 * Recovers application licenses through the license service, run as a single progress-bar worker.
 * The command's constructor wraps the container's AppLicenseService in a RecoverAppLicenseWorker.
 * ExecuteCmd registers that worker's DoWork and RunWorkerCompleted with the shared progress bar
 * service, runs it, and turns the outcome into a boolean. The progress bar service is the shared
 * state: its success message, registered workers and Successful flag are set and read across these
 * steps.
 */
using System;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.AppLicenses
{
    /// <summary>
    /// Command for recover license of RMC and Security Key to keep data synchronous between Secure Key Server and RMC.
    /// </summary>
    public class RecoverCpsAppLicensesCommand : CpsCommandBase
    {
        /// <summary>
        /// Created once per command instance, so repeated executions reuse the same worker and
        /// license service.
        /// </summary>
        private IBackgroundWorkerHandler recoverAppLicenseWorker;

        /// <summary>
        /// The constructor of RecoverCpsAppLicensesCommand.
        /// </summary>
        public RecoverCpsAppLicensesCommand()
        {
            this.recoverAppLicenseWorker = new RecoverAppLicenseWorker(this.CpsInternalInstances.ServiceContainer.AppLicenseService);
        }

        /// <inheritdoc />
        protected override object ExecuteCmd(params object[] paras)
        {
            // Fetched before the try so that the catch block can report a failure through the same
            // service.
            var progressbarService = this.CpsInternalInstances.ProgressBarService;
            try
            {
                // Set before the worker is added, so the message is already in place when the
                // progress bar reports success.
                progressbarService.SuccessfulMessage = Resources.Licenses_RecoverAppLicensesCompleted;
                progressbarService.Add(
                    ContextUtility.SetupProgressContext(
                        Resources.CPS2_Recover_App_Licenses_Progress_Title,
                        Resources.CPS2_Recover_Licenses_Progress,
                        true,
                        UserOperationType.DeviceLicenseRecovery), "[Recover CPS App License]", this.recoverAppLicenseWorker.DoWork, this.recoverAppLicenseWorker.RunWorkerCompleted);

                // Successful is read only after RunAllWorkers returns, so the return value
                // reflects the recovery outcome.
                progressbarService.RunAllWorkers();
                return progressbarService.Successful;
            }
            catch (Exception e)
            {
                // Any exception while setting up or running the workers is reported to the
                // progress bar and turned into a false result instead of propagating.
                progressbarService.Fail(e);
                return false;
            }
        }
    }

    /// <summary>
    /// Represents the worker thread for recover application license progress.
    /// </summary>
    public class RecoverAppLicenseWorker : IBackgroundWorkerHandler
    {
        private readonly ILicenseService _licenseService;

        /// <inheritdoc />
        public string Name { get; } = "[Recover App License]";

        /// <summary>
        /// The constructor of RecoverAppLicenseWorker.
        /// </summary>
        public RecoverAppLicenseWorker(ILicenseService
            licenseService)
        {
            this._licenseService = licenseService;
        }

        /// <inheritdoc />
        public void DoWork(object sender, DoWorkEventArgs e)
        {
            // The out value from RecoverAppLicense is discarded, so nothing from it reaches the
            // command's return value.
            this._licenseService.RecoverAppLicense(out _, true);
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
    }
}
