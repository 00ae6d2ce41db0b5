/*
 * Recovers licenses from the server for a list of devices and shows the result in a status dialog.
 * ExecuteCmd stores the context in a field, starts a performance measurement and hands a
 * BackgroundWorker to the progress bar service. The worker's DoWork and completion callbacks share
 * that context with ExecuteCmd. DoWork adds one status row per recovered license. If nothing comes
 * back for a device, it adds one error row for that device. A failure flag, shared between the
 * worker and ExecuteCmd's finally block, decides whether the status dialog opens.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    public class CpsRecoverDeviceLicenseCommand : CpsCommandBase, IOperationType
    {
        /// <summary>
        /// Set by ExecuteCmd and read by the worker callbacks. Those callbacks take no parameters
        /// of their own, so this field is how they reach the context.
        /// </summary>
        private CpsRecoverDeviceLicenseContext _recoverDeviceLicenseContext;
        private bool _failureCase = false;
        private BackgroundWorker _bgWorkerRecover;
        public OperationType OpType { get; } = OperationType.RecoverDeviceLicense;
        public UserOperationType UserOpType { get; } = UserOperationType.RecoverDeviceLicense;

        protected override object ExecuteCmd(params object[] paras)
        {
            _recoverDeviceLicenseContext = paras[0] as CpsRecoverDeviceLicenseContext;
            IProgressBarService progressBarService = CpsInternalInstances.ProgressBarService;
            progressBarService.IsAutoClosed = true;
            _bgWorkerRecover = new BackgroundWorker();
            CpsProgressContext progressContext = ContextUtility.SetupProgressContext(Resources.CPS2_Recover_Device_Licenses_Title, Resources.Licenses_RecoverProcess_Start, true, UserOpType);

            OperationInfo operationInfo = new OperationInfo(OpType);
            this.CpsInternalInstances.UpdatePerformanceMeasurer(
               PerformanceMeasure.StartNew(operationInfo));

            // The flag is reset on every run. Without this, a failure from an earlier run on the
            // same instance would keep the dialog from opening.
            _failureCase = false;
            try
            {
                // DoWorkRecoverDeviceLicenses does the work and CompletedRecoverDeviceLicense
                // handles the result once it ends. _bgWorkerRecover is the same worker that DoWork
                // uses to report progress captions.
                progressBarService.Add(progressContext, "[Recover Device License]", DoWorkRecoverDeviceLicenses, CompletedRecoverDeviceLicense, _bgWorkerRecover);
                progressBarService.RunAllWorkers();
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, GetType().ToString());
                progressBarService.Fail(ex);
                _failureCase = true;
            }
            finally
            {
                // The measurement is stopped on both success and failure. The dialog opens only if
                // neither the catch block nor the worker has set the failure flag.
                this.CpsInternalInstances.PerformanceMeasurer.Stop();
                if (!_failureCase)
                {
                    this.CpsInternalInstances.Interaction.ShowCpsLicenseStatusDialog(_recoverDeviceLicenseContext);
                }
            }

            return null;
        }

        public override bool CanExecute(params object[] paras)
        {
            // The command is disabled for a missing context or an empty device list. It is also
            // disabled if any device's serial number is empty or not exactly 10 characters long.
            CpsRecoverDeviceLicenseContext context = paras[0] as CpsRecoverDeviceLicenseContext;
            if (context == null)
            {
                return false;
            }

            var deviceList = context.DevicesForLicensing;
            if (!deviceList.Any())
            {
                return false;
            }
            // check serial number of device is valid (serial number length = 10)
            return deviceList.All(device => !string.IsNullOrEmpty(device.SerialNumber) && device.SerialNumber.Length == 10);
        }

        /// <summary>
        /// Runs on the worker. Each device is handled in list order, and a caption naming its
        /// serial number is reported before the server call.
        /// </summary>
        private void DoWorkRecoverDeviceLicenses(object sender, DoWorkEventArgs e)
        {
            try
            {
                foreach (var device in _recoverDeviceLicenseContext.DevicesForLicensing)
                {
                    string caption = string.Format(Resources.Licenses_Recover_Com_BackOfficeServer, device.SerialNumber);
                    _bgWorkerRecover.ReportProgress(0, caption);
                    
                    // The service receives the shared performance measurer, and the returned list
                    // decides which kind of status row is added.
                    var licenseAvailabilityList = CpsInternalInstances.ServiceContainer.RadioLicenseService.RecoverDeviceLicenses(device.SerialNumber, CpsInternalInstances.PerformanceMeasurer);

                    if (licenseAvailabilityList.Any())
                    {
                        // A sub-measurement named with the serial number covers only the building
                        // of that device's status rows.
                        IPerformanceMeasurer childMeasurer = CpsInternalInstances.PerformanceMeasurer.StartSubMeasurer(new OperationInfo(OpType, "Create Status" + device.SerialNumber));
                        foreach (var decrption in licenseAvailabilityList)
                        {
                            _recoverDeviceLicenseContext.LicenseStatusList.Add(new CpsDeviceLicenseStatus(device.SerialNumber, decrption.FeatureDisplayName, decrption.notice, Resources.CPS2_Recover_DeviceLicense_Successful));
                        }
                        childMeasurer.Stop();
                    }
                    else
                    {
                        // With no license returned, the device still gets exactly one row, which
                        // carries the no-feature text and the recover-error status.
                        _recoverDeviceLicenseContext.LicenseStatusList.Add(new CpsDeviceLicenseStatus(device.SerialNumber, Resources.SFC_RM_NO_FEATURE_ON_SERVER, string.Empty, Resources.RMC_License_RecoverLicenses_Error));
                    }
                }
            }
            catch (Exception)
            {
                _failureCase = true;
                throw;
            }
        }


        /// <summary>
        /// The status caption is set and every field shown only when the worker finished without an
        /// error. On an error the context is left as DoWork left it.
        /// </summary>
        private void CompletedRecoverDeviceLicense(object sender, RunWorkerCompletedEventArgs e)
        {
            if(e.Error == null)
            {
                _recoverDeviceLicenseContext.StatusCaption = Resources.CPS2_Recover_DeviceLicense_Status;
                _recoverDeviceLicenseContext.StatusViewAllFields();
            }
        }
    }
}
