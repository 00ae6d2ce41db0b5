/*
 * Activates the licenses a user has selected for one device. ExecuteCmd first checks that the
 * preconditions of each selected feature are also selected. It then opens a connection and queues
 * DoWorkWriteFeature on the progress bar service, with WorkCompletedActivateFeatures as the
 * completion callback. The worker picks a CLL or FXP activation handler from the device info,
 * keeps the returned statuses and firmware flag in fields, and closes the connection; the callback
 * copies those fields into the shared context. Measurement runs from the opened connection to the
 * finally block, which also clears the context and shows the status dialog unless a failure was
 * flagged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.CPS.DeviceLicenses.Activation;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceLicense
{
    public class ActivateDeviceLicenseCommand : CpsCommandBase, IOperationType
    {
        /// <summary>
        ///     Command operation type.
        ///     This is used to record the performance measuring of command execution.
        /// </summary>
        public OperationType OpType { get; } = OperationType.ActivateDeviceLicense;

        /// <summary>
        ///     User operation type.
        ///     This is used to represent what is going on to end user.
        /// </summary>
        public UserOperationType UserOpType { get; } = UserOperationType.Writing;

        /// <summary>
        /// Set when the activation result carries an exception or when adding or running the worker
        /// throws; when set, the finally block in ExecuteCmd does not show the status dialog.
        /// </summary>
        private bool _failureCase;
        /// <summary>
        /// Device info returned by OpenConnection; the worker uses it to choose the activation
        /// handler, and closes it when done.
        /// </summary>
        private DeviceInfo _deviceToWrite;
        private CpsActivateRadioLicenseContext _activateDeviceContext;
        /// <summary>
        /// Firmware-update flag from the last successful activation result; the completion callback
        /// copies it into DisplayUpdateButton.
        /// </summary>
        bool _needUpdateFw;
        private readonly ICpsValidationService _cpsValidationService;
        /// <summary>
        /// Filled by the worker and read by the completion callback; ExecuteCmd clears it at the
        /// start, so a second run does not carry statuses over from the first.
        /// </summary>
        private readonly List<CpsDeviceLicenseStatus> _featureStatusList = new List<CpsDeviceLicenseStatus>();

        /// <summary>
        /// When no validation service is passed in, the shared CpsValidationFactory instance is
        /// used; either way it is handed to whichever activation handler is built.
        /// </summary>
        public ActivateDeviceLicenseCommand
            (ICpsValidationService cpsValidationService = null)
        : base(null)
        {
 
            _cpsValidationService = cpsValidationService ?? CpsValidationFactory.ValidationInstance;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // The first parameter must be the activation context, and only the first selected
            // device is activated.
            _activateDeviceContext = paras[0] as CpsActivateRadioLicenseContext;
            _featureStatusList.Clear();

            var progressBarService = CpsInternalInstances.ProgressBarService;
            progressBarService.IsAutoClosed = true;

            var device = _activateDeviceContext.SelectedDevices[0].Device;
            // This worker is passed to OpenConnection and is also the worker that later runs
            // DoWorkWriteFeature.
            var bgWorkerRead = new BackgroundWorker();
            CpsProgressContext lockRadioProgressContext;

            try
            {
                // Runs before the connection is opened, so a missing precondition ends the command
                // without touching the device.
                CheckFeaturesForPrecondition();

                lockRadioProgressContext = ContextUtility.SetupProgressContext(Resources.CPS2_Activate_Device_Licenses_Title,
                    Resources.CPS2_Activate_Device_Progress,
                    true, UserOpType, RFResourceRepository.RFResources.LBL_PRG_WARN_TEXT,
                    true);

               _deviceToWrite = CommunicationClient.OpenConnection(device, RadioOperation.CPS_Device_License_Activate, bgWorkerRead,
                    true);
            }

            catch (Cps2Exception e)
            {
                // Only Cps2Exception is caught here: errors from the precondition check, the
                // progress setup or the connection go to the exception service, and the context is
                // cleared before returning.
                global::Pritatro.CommonCPS.RadioManagement.LocalService.ExceptionService.Receive(e);
                _activateDeviceContext.ClearContext();
                return null;
            }
            var operationInfo = new OperationInfo(this.OpType, null);
            // Measurement starts only after a successful connection, and the device details from
            // _deviceToWrite are added to its parameters.
            this.CpsInternalInstances.UpdatePerformanceMeasurer(PerformanceMeasure.StartNew(operationInfo.AddDeviceInfoToParameters(_deviceToWrite)));

            try
            {
                progressBarService.Add(lockRadioProgressContext,
                    "[Active Device License]", DoWorkWriteFeature,
                    WorkCompletedActivateFeatures, bgWorkerRead);
                progressBarService.RunAllWorkers();
            }
            catch (Exception e)
            {
                // Any exception from adding or running the worker is logged, passed to the
                // progress bar and flagged, so the status dialog is skipped.
                Logger.Debug(e, this.GetType().ToString());
                progressBarService.Fail(e);
                _failureCase = true;
            }
            finally
            {
                // Stopping the measurer and clearing the context happen on success and failure
                // alike; the dialog receives the context after ClearContext has run.
                this.CpsInternalInstances.PerformanceMeasurer.Stop();
                _activateDeviceContext.ClearContext();
                if (!_failureCase)
                {
                   this.CpsInternalInstances.Interaction.ShowCpsLicenseStatusDialog(_activateDeviceContext);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true only if the first parameter is an activation context whose SelectedFeatures
        /// is non-null and non-empty; no parameters or another argument type gives false.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0) return false;

            var activateDeviceContext = paras[0] as CpsActivateRadioLicenseContext;
            if (activateDeviceContext?.SelectedFeatures != null && activateDeviceContext.SelectedFeatures.Any())
                return true;
            else
                return false;
        }
        /// <summary>
        /// For each selected feature that has an entry in PreconditionsDictionary, every name
        /// listed there must also be the name of a selected feature. For example, if A lists B and
        /// C and only A and B are selected, this throws RADIO_FEATURE_HAS_PRECONDITIONS naming A.
        /// An empty dictionary skips the check.
        /// </summary>
        private void CheckFeaturesForPrecondition()
        {
            Dictionary<string, List<string>> preconditionsDictionary = _activateDeviceContext.PreconditionsDictionary;
            ObservableCollectionFast<CpsFeatureItem> selectedFeatures = _activateDeviceContext.SelectedFeatures;
            if (preconditionsDictionary.Any())
            {
                foreach (CpsFeatureItem cpsFeatureItem in selectedFeatures)
                {
                    if (preconditionsDictionary.ContainsKey(cpsFeatureItem.featureName))
                    {
                        List<string> preconditions = preconditionsDictionary[cpsFeatureItem.featureName];
                        foreach (string precondition in preconditions)
                        {
                            // Precondition names are matched against featureName by exact string
                            // equality.
                            bool hasPrecondition = selectedFeatures.Select(item => item.featureName).Contains(precondition);
                            if (!hasPrecondition)
                            {
                                throw new Cps2Exception(PcrCps2ErrorCodes.RADIO_FEATURE_HAS_PRECONDITIONS, cpsFeatureItem.featureName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only a PCRDeviceInfo can be CLL capable and have its region recorded; any other device
        /// type gets the FXP handler.
        /// </summary>
        private void DoWorkWriteFeature(object sender, DoWorkEventArgs e)
        {
            bool isCLLCapableDevice = false;

            if (_deviceToWrite is PCRDeviceInfo)
            {
                isCLLCapableDevice = (_deviceToWrite as PCRDeviceInfo).IsCLLCapable;
                // The numeric region is cast to the RegionName enum and stored as a performance
                // parameter.
                this.CpsInternalInstances.PerformanceMeasurer.OperationInfo.AddOrUpdateParameter("RegionName", ((Server.CommonDBConstants.RegionName)((_deviceToWrite as PCRDeviceInfo).Region)).ToString());
            }
            try
            {
                var activationHandler = GetActivationHandler(isCLLCapableDevice);
                var result = activationHandler.Activate();
                ProcessActivationResult(result);
            }
            finally
            {
                // The connection is closed whether activation succeeds or throws; a thrown
                // exception still reaches the BackgroundWorker, so the completion callback sees it
                // in e.Error.
                CommunicationClient.CloseConnection(_deviceToWrite);
            }
        }

        /// <summary>
        /// An exception in the result flags the failure and is rethrown on the worker thread.
        /// Otherwise the firmware flag is kept and the statuses are appended to _featureStatusList.
        /// </summary>
        private void ProcessActivationResult(ActivationResult result)
        {
            if (result.Exception != null)
            {
                _failureCase = true;
                throw result.Exception;
            }

            _needUpdateFw = result.NeedUpdateFw;
            _featureStatusList.AddRange(result.LicenseStatuses);
        }

        /// <summary>
        /// A CLL-capable device gets a CllActivationHandler and any other device an
        /// FxpActivationHandler, both built from the same dependencies.
        /// </summary>
        IActivate GetActivationHandler(bool isCLLCapableDevice)
        {
            IActivate activator;
            if (isCLLCapableDevice)
            {
                activator = new CllActivationHandler(CpsInternalInstances, CommunicationClient.Service,
                    _activateDeviceContext, Logger, _deviceToWrite, _cpsValidationService);
            }
            else
            {
                activator = new FxpActivationHandler(CpsInternalInstances, CommunicationClient.Service,
                    _activateDeviceContext, Logger, _deviceToWrite, _cpsValidationService);
            }

            return activator;
        }

        private void WorkCompletedActivateFeatures(object sender, RunWorkerCompletedEventArgs e)
        {
            // The context changes only when the worker ended without an error and produced at
            // least one status; the caption is formatted with ActivateSerialNumber.
            if (e.Error == null && _featureStatusList.Any())
            {
                _activateDeviceContext.LicenseStatusList.AddRange(_featureStatusList);
                _activateDeviceContext.DisplayUpdateButton = _needUpdateFw;
                _activateDeviceContext.StatusCaption = string.Format(Resources.CPS2_Activate_Header_Status, _activateDeviceContext.ActivateSerialNumber);
                _activateDeviceContext.StatusViewFeatureStatus();
            }
        }
    }
}
