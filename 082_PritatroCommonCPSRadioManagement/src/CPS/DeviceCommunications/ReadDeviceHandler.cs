/*
 * Drives a radio read as three queued background stages on the shared progress bar service: device
 * communication, unpacking and UI refresh. Each worker reaches this handler through a lambda and
 * exchanges data through its properties, so the communicate stage must set ReadRadioGuid before
 * the unpack stage reads it. Stages run in the order of the Add calls, and the result comes from
 * the service's Successful flag.
 */
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using RFResourceRepository;
using System;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    internal class ReadDeviceHandler : DeviceCommunicationHandler, IReadDeviceHandler
    {
        public override OperationType OpType { get; } = OperationType.OPTYPE_READDEVICE;
        public override UserOperationType UserOpType { get; } = UserOperationType.READ;

        private IBackgroundWorkerHandler _communicateReadDeviceWorker;
        private IBackgroundWorkerHandler _unpackDataWorker;
        private IBackgroundWorkerHandler _refreshUiWorker;

        public ReadDeviceHandler(ICpsInternalInstances cpsInternalInstances, IConnectHandler connectHandler, IEltazoHandlerProvider eltazoHandlerProvider) :
            base(cpsInternalInstances, connectHandler, eltazoHandlerProvider)
        {
            // The lambdas return this handler, so each worker sees the shared state that the other
            // workers set.
            _communicateReadDeviceWorker = new CommunicateReadDeviceWorker(() => this);
            _unpackDataWorker = new UnpackDataWorker(() => this);
            _refreshUiWorker = new RefreshUiWorker(() => this);
        }

        /// <summary>
        /// Replaces the default workers. It must be called before ExecuteReading, because
        /// ExecuteReading reads these fields when it queues the stages.
        /// </summary>
        public void SetWorkers(IBackgroundWorkerHandler communicateReadDeviceWorker, IBackgroundWorkerHandler unpackDataWorker, IBackgroundWorkerHandler refreshUiWorker)
        {
            _communicateReadDeviceWorker = communicateReadDeviceWorker;
            _unpackDataWorker = unpackDataWorker;
            _refreshUiWorker = refreshUiWorker;
        }

        public bool ExecuteReading(PasswordContext passwordContext)
        {
            var progressBarService = CpsInternalInstances.ProgressBarService;
            progressBarService.SuccessfulMessage = ResourceRepository.Resources.CPS2_Read_Successful;
            // The extra final notification appears only when both flags are true, for example
            // master password use together with radio validation.
            if (passwordContext.UsingMasterPassword && passwordContext.IsRadioValidating)
            {
                progressBarService.FinalNotificationMessage = ResourceRepository.Resources.CPS2_Read_Successful_Master_Password;
            }

            // With a master password supportCCC is false, and it is passed to each stage context
            // as its showHideOption.
            var supportCCC = !passwordContext.UsingMasterPassword;

            try
            {
                // The first stage is determinate and is the only one with a notification message
                // and a cancel action, ConnectHandler.BackgroundWorkerCcc.
                progressBarService.Add(
                    SetupProgressContext(supportCCC, ResourceRepository.Resources.CPS_Progress_Connecting, isIndeterminate: false, notificationMessage: RFResources.LBL_PRG_WARN_TEXT),
                    _communicateReadDeviceWorker.Name, _communicateReadDeviceWorker.DoWork, cancelAction: ConnectHandler.BackgroundWorkerCcc);

                progressBarService.Add(
                    SetupProgressContext(supportCCC, ResourceRepository.Resources.CPS2_Unpack_Progress, isIndeterminate: true), _unpackDataWorker);

                // Only this last stage passes showDialog: true.
                progressBarService.Add(
                    SetupProgressContext(supportCCC, ResourceRepository.Resources.CPS2_Unpack_Progress, isIndeterminate: true), _refreshUiWorker, showDialog: true);

                progressBarService.RunAllWorkers();

                // Returns what the service reports after all stages have run.
                return progressBarService.Successful;
            }
            catch (Exception ex)
            {
                // Any exception from queuing or running is logged at debug level and passed to
                // Fail, and the method returns false.
                Logger.Debug(ex, GetType().ToString());
                progressBarService.Fail(ex);
                return false;
            }
            finally
            {
                // The measurer is stopped on every path, including failure.
                CpsInternalInstances.PerformanceMeasurer?.Stop();
            }
        }

        private CpsProgressContext SetupProgressContext(bool showHideOption, string description, bool isIndeterminate, string notificationMessage = null)
        {
            // Every stage context has cancel support off and the READ operation; only the
            // description, the indeterminate mode and the notification vary.
            return new CpsProgressContext(showHideOption)
            {
                Title = ResourceRepository.Resources.CPS2_Read_Progress_Title,
                IsSupportCancel = false,
                ProgressDescription = description,
                IsIndeterminate = isIndeterminate,
                NotificationMessage = notificationMessage,
                Operation = UserOperationType.READ
            };
        }
    }
}
