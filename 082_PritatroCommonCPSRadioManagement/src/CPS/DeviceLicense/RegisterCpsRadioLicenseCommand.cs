/*
 * Registers each selected feature on each selected radio in a background worker run by the
 * progress bar service, then shows the license status dialog. CanExecute and ExecuteCmd both read
 * the context from the first parameter and store it in _licenseContext, which the worker methods
 * then use. DoWork loops over every feature and device pair, submits the license and records a
 * success or error status in _statusList. WorkCompleted copies those entries into the context's
 * RegDeviceStatus and sets the status caption. Each pair is timed by its own performance measure,
 * which is stopped in a finally block.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceLicense
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Global;
    using LocalService;
    using LocalService.ProgressBar;
    using Pritatro.Common.CustomException;
    using Pritatro.Common.LogUtility;
    using Pritatro.Common.LogUtility.PerformanceMeasurement;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.ResourceRepository;
    using UIModels;

    /// <summary>
    ///     Register CPS radio license
    /// </summary>
    internal class RegisterCpsRadioLicenseCommand : CpsCommandBase, IOperationType
    {
        /// <summary>
        /// Created anew in ExecuteCmd and handed to the progress service; RegisterRadioLicense
        /// reports progress text through it, so it must be set before the workers run.
        /// </summary>
        private BackgroundWorker _bgWorker;
        /// <summary>
        /// Written by both CanExecute and ExecuteCmd, so the context from the latest call is the
        /// one the worker and WorkCompleted use.
        /// </summary>
        private CpsRegisterRadioLicenseContext _licenseContext;
        /// <summary>
        /// Results are collected here on the worker thread and only copied into the context's
        /// RegDeviceStatus in WorkCompleted. The list is cleared at the start of each run.
        /// </summary>
        private readonly List<CpsDeviceLicenseStatus> _statusList = new List<CpsDeviceLicenseStatus>();

        /// <summary>
        ///     Gets the operation type.
        /// </summary>
        public OperationType OpType { get; } = OperationType.ActivateLicenses;

        /// <summary>
        ///     Gets the user operation type.
        /// </summary>
        public UserOperationType UserOpType { get; } = UserOperationType.RegisterLicense;

        /// <summary>
        ///     User can only execute registeration command after selecting eid and devices.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }

            // CanExecute stores the context as a side effect; ExecuteCmd sets it again before any
            // work starts.
            _licenseContext = paras[0] as CpsRegisterRadioLicenseContext;
            if (_licenseContext == null)
            {
                return false;
            }

            // feature check
            if (!_licenseContext.SelectedEidDetails.Any())
            {
                return false;
            }

            // device check
            if (!_licenseContext.DevicesForRegister.Any())
            {
                return false;
            }

            // Every device needs a serial number of exactly 10 characters. For example, one device
            // with a 9-character serial disables the command for the whole selection.
            return _licenseContext.DevicesForRegister.All(
                device => !string.IsNullOrEmpty(device.SerialNumber) && (device.SerialNumber.Length == 10));
        }

        /// <summary>
        ///     Register CPS radio license
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return null;
            }

            _licenseContext = paras[0] as CpsRegisterRadioLicenseContext;
            if (_licenseContext == null)
            {
                return null;
            }

            // When EIDDetails is null this check is skipped; otherwise at least one entry must
            // have IsSelected set.
            if (_licenseContext.EIDDetails != null && !_licenseContext.EIDDetails.Where(eid => eid.IsSelected).ToList().Any())
            {
                return null;
            }

            // no devices to register license
            if (!_licenseContext.DevicesForRegister.Any())
            {
                return null;
            }

            // Without this, statuses from an earlier run would be added to RegDeviceStatus again
            // in WorkCompleted.
            _statusList.Clear();
            // Each run gets a fresh worker, kept in the field so the registration loop can report
            // progress through it.
            var pagedWorker = new BackgroundWorker();
            _bgWorker = pagedWorker;
            return EidViewExecute();
        }

        /// <summary>
        ///     Get License status after registration completed.
        /// </summary>
        private object EidViewExecute()
        {
            // Progress is indeterminate and the window closes by itself, because the loop reports
            // only text and no percentage.
            var progressContext = ContextUtility.SetupProgressContext(
                Resources.CPS2_Register_Device_Licenses_Title,
                Resources.CPS2_Registering,
                isIndeterminate: true,
                UserOpType,
                warningMessage: null,
                hideOption: true,
                isAutoClose: true);

            var progress = CpsInternalInstances.ProgressBarService;
            progress.IsAutoClosed = true;
            try
            {
                // DoWork runs as the worker's job and WorkCompleted as its completion handler.
                progress.Add(progressContext, "[Register License]", DoWork, WorkCompleted, _bgWorker, false);
                progress.RunAllWorkers();
            }
            catch (Exception ex)
            {
                // Errors raised while adding or running the workers are logged and passed to the
                // progress service; the finally block still shows the status dialog.
                Logger.Debug(ex, GetType().ToString());
                progress.Fail(ex);
            }
            finally
            {
                // Stops whatever measure is currently stored on the shared instance.
                CpsInternalInstances.PerformanceMeasurer.Stop();
                CpsInternalInstances.Interaction.ShowCpsLicenseStatusDialog(_licenseContext);
            }

            return null;
        }

        /// <summary>
        ///     Update the status of CPS Register License.
        /// </summary>
        private void WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Statuses are added one at a time into the context's existing collection.
            if (_statusList.Any())
            {
                foreach (var status in _statusList)
                {
                    _licenseContext.RegDeviceStatus.Add(status);
                }
            }

            _licenseContext.StatusCaption = Resources.CPS2_Register_Device_RegistrationStatus;
            _licenseContext.StatusViewAllFields();
        }

        /// <summary>
        ///     Register the selected features to the devices.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            // The per-pair loop catches every exception itself. This outer handler catches a
            // CommonException thrown outside that inner try, for example while the performance
            // measure is being set up, and it ends the loop.
            try
            {
                RegisterRadioLicense();
            }
            catch (CommonException ex)
            {
                Logger.WriteEventEntry(ex, LoggingLevel.Warning);
            }
        }

        /// <summary>
        ///     Register selected features to radios
        /// </summary>
        private void RegisterRadioLicense()
        {
            // Features form the outer loop and devices the inner one. With 2 features and 3
            // devices there are 6 submissions and 6 status entries, as long as nothing escapes the
            // inner try.
            for (int i = 0; i < _licenseContext.SelectedEidDetails.Count; i++)
            {
                // Entries that are not PCREIDDetail cast to null. The null-conditional reads then
                // yield null names and notices, and null is passed to the license service.
                var eidDetail = _licenseContext.SelectedEidDetails[i] as PCREIDDetail;
                for (int j = 0; j < _licenseContext.DevicesForRegister.Count; j++)
                {
                    var targetDevice = _licenseContext.DevicesForRegister[j];
                    var operationInfo = new OperationInfo(OperationType.ActivateLicenses, null);
                    // A new measure is created for each pair, marked Success in advance and made
                    // the current measurer, with the serial number and feature name as parameters.
                    CpsInternalInstances.UpdatePerformanceMeasurer(
                        PerformanceMeasure.StartNew(
                            operationInfo
                                .AddOrUpdateParameter("SerialNumber", targetDevice.SerialNumber)
                                .AddOrUpdateParameter("FeatureDisplayName", eidDetail?.FeatureDisplayName)
                                .Success(),
                            null));

                    // The codeplug version is added only when a device object is attached to the
                    // entry.
                    if (targetDevice.Device != null)
                    {
                        CpsInternalInstances.PerformanceMeasurer.OperationInfo.AddOrUpdateParameter("CodeplugVersion", targetDevice.Device.CodeplugVersion);
                    }

                    try
                    {
                        // report progress
                        var progressStr = string.Format(
                            Resources.CPS2_Register_Device_Progress,
                            eidDetail?.FeatureDisplayName,
                            targetDevice.SerialNumber);
                        // The percentage is always 0; only the text changes from pair to pair.
                        _bgWorker.ReportProgress(0, progressStr);
                        CpsInternalInstances.ServiceContainer.AppLicenseService.SubmitRadioLicense(targetDevice.SerialNumber, eidDetail);
                        // A success entry is recorded only when SubmitRadioLicense returns without
                        // throwing.
                        _statusList.Add(new CpsDeviceLicenseStatus(targetDevice.SerialNumber, eidDetail?.FeatureDisplayName, eidDetail?.FeatureNotice, Resources.CPS2_Device_Lic_Success));
                    }
                    catch (Exception ex)
                    {
                        string value;
                        bool afterWrite = false;
                        bool needValidatePassword = false;
                        // A CommonException is wrapped through the factory before ExceptionService
                        // turns it into a message. Any other exception is passed directly. The
                        // message becomes that pair's status, so one failed pair does not stop the
                        // remaining pairs.
                        if (ex is CommonException commonExcep)
                        {
                            value = ExceptionService.Receive(CpsCommonErrorWrapFactory.Create(commonExcep), afterWrite, needValidatePassword);
                        }
                        else
                        {
                            value = ExceptionService.Receive(ex, afterWrite, needValidatePassword);
                        }

                        _statusList.Add(new CpsDeviceLicenseStatus(targetDevice.SerialNumber, eidDetail?.FeatureDisplayName, eidDetail?.FeatureNotice, value));
                    }
                    finally
                    {
                        // This runs on both success and failure, so each pair's measure is stopped
                        // before the next one starts.
                        CpsInternalInstances.PerformanceMeasurer?.Stop();
                    }
                }
            }
        }
    }
}
