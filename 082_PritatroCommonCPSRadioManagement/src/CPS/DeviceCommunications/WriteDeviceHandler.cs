/*
 * Runs a radio write as five queued background stages on the progress bar service: backup, read
 * and validate; merge; pack; device programming; and UI refresh. The stages share data through
 * this handler. The merge, pack, program and refresh workers come from the base handler; this
 * class adds the backup workers and the BackupConfigruation slot that BackupWorker fills. Disposal
 * releases that backup after the base class has been disposed.
 */
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using RFResourceRepository;
using System;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    internal class WriteDeviceHandler : ProgramDeviceHandler, IWriteDeviceHandler
    {
        public override OperationType OpType { get; } = OperationType.OPTYPE_WRITE;
        public override UserOperationType UserOpType { get; } = UserOperationType.WRITE;

        /// <summary>
        /// Written by BackupWorker and disposed by this handler's Dispose.
        /// </summary>
        public Configuration BackupConfigruation { get; set; }

        /// <summary>
        /// Created in the constructor with a lambda that returns this handler, and replaceable
        /// within the assembly. ExecuteProgramming does not queue it.
        /// </summary>
        public IBackgroundWorkerHandler BackupWorker { get; internal set; }

        private readonly IBackgroundWorkerHandler _backupReadValidateWorker;

        public WriteDeviceHandler(ICpsInternalInstances cpsInternalInstances, IConnectHandler connectHandler, IConfigurationBackup configurationBackup, IEltazoHandlerProvider eltazoHandlerProvider) :
            base(cpsInternalInstances, connectHandler, configurationBackup, eltazoHandlerProvider)
        {
            BackupWorker = new BackupWorker(() => this);
            _backupReadValidateWorker = new BackupReadValidateWorker(() => this);
        }

        public Configuration ExecuteProgramming()
        {
            var progressBarService = CpsInternalInstances.ProgressBarService;
            progressBarService.SuccessfulMessage = ResourceRepository.Resources.CPS2_Write_Successful;
            try
            {
                // Stages run in the order they are added; the first three share the prepare-data
                // text and the warning.
                progressBarService.Add(SetupProgressContext(ResourceRepository.Resources.CPS2_Prepare_Data_Progress, isIndeterminate: true, warningMessage: RFResources.LBL_PRG_WARN_TEXT), _backupReadValidateWorker);
                progressBarService.Add(SetupProgressContext(ResourceRepository.Resources.CPS2_Prepare_Data_Progress, isIndeterminate: true, warningMessage: RFResources.LBL_PRG_WARN_TEXT), MergeDataWorker);
                progressBarService.Add(SetupProgressContext(ResourceRepository.Resources.CPS2_Prepare_Data_Progress, isIndeterminate: true, warningMessage: RFResources.LBL_PRG_WARN_TEXT), PackDataWorker);
                // Only the programming stage is determinate and has a cancel action,
                // ConnectHandler.BackgroundWorkerCcc.
                progressBarService.Add(SetupProgressContext(ResourceRepository.Resources.CPS_Progress_Connecting, isIndeterminate: false, warningMessage: RFResources.LBL_PRG_WARN_TEXT), CommunicateProgramWorker, cancelAction: ConnectHandler.BackgroundWorkerCcc);
                progressBarService.Add(SetupProgressContext(ResourceRepository.Resources.CPS2_Refresh_Config, isIndeterminate: true), RefreshUIWorker, showDialog: true);

                progressBarService.RunAllWorkers();

                // Configuration is returned both on success and after a failure, so the outcome
                // has to be read from the progress bar service.
                return Configuration;
            }
            catch (Exception ex)
            {
                // Any exception is logged at debug level and passed to Fail.
                Logger.Debug(ex, GetType().ToString());
                progressBarService.Fail(ex);
                return Configuration;
            }
            finally
            {
                // The measurer is stopped on every path.
                CpsInternalInstances.PerformanceMeasurer?.Stop();
            }
        }

        private CpsProgressContext SetupProgressContext(string description, bool isIndeterminate, string warningMessage = null)
        {
            // A null or empty warning selects the overload that takes no warning message.
            if (string.IsNullOrEmpty(warningMessage))
            {
                return ContextUtility.SetupProgressContext(ResourceRepository.Resources.CPS2_Write_Progress_Title, description, isIndeterminate, UserOpType);
            }
            else
            {
                return ContextUtility.SetupProgressContext(ResourceRepository.Resources.CPS2_Write_Progress_Title, description, isIndeterminate, UserOpType, warningMessage);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The base is disposed first; the backup is released only when disposing is true.
            base.Dispose(disposing);
            if (disposing)
            {
                BackupConfigruation?.Dispose();
            }
        }
    }
}
