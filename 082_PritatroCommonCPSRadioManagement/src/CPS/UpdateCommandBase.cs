using System;
using System.Collections.Generic;
using System.ComponentModel;
using BL.Utility;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    /// <summary>
    /// Base of the commands that update or recover one connected device with the package chosen
    /// for it: the device's codeplug is read, checked by ValidateDevice, carried into the package by
    /// Preserve, and the result is written to the device, all behind one progress bar.
    /// </summary>
    internal abstract class UpdateCommandBase : CpsCommandBase, IOperationType
    {
        private DeviceUiModelIncludingApplicablePackages _device;

        protected string Title;

        protected string SuccessMessage;

        public abstract OperationType OpType { get; }

        public abstract UserOperationType UserOpType { get; }

        /// <summary>
        /// The device as connected for this run, with its extended information.
        /// </summary>
        protected DeviceInfo DeviceInfo { get; private set; }

        protected abstract void ValidateDevice(PbaObject pba);

        protected abstract RadioUpgradeResult Preserve(KeyValuePair<DeviceInfo, PbaObject> sourceCodeplug, Package package);

        /// <summary>
        /// paras[0] is the device with the firmware and codeplug chosen for it. Returns true when the
        /// device was written; on a failure the progress bar shows the error and false is returned.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            _device = paras[0] as DeviceUiModelIncludingApplicablePackages;
            if (_device == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullArgument, "device");
            }

            IProgressBarService progressBarService = CpsInternalInstances.ProgressBarService;
            progressBarService.SuccessfulMessage = SuccessMessage;
            CpsProgressContext progressContext = ContextUtility.SetupProgressContext(Title, Title, true, UserOpType);
            CpsInternalInstances.UpdatePerformanceMeasurer(PerformanceMeasure.StartNew(new OperationInfo(OpType)));
            try
            {
                progressBarService.Add(progressContext, "[Update Device]", DoWorkUpdate, UpdateCompleted, new BackgroundWorker());
                progressBarService.RunAllWorkers();
                return true;
            }
            catch (Exception e)
            {
                progressBarService.Fail(e);
                return false;
            }
            finally
            {
                CpsInternalInstances.PerformanceMeasurer.Stop();
            }
        }

        private void DoWorkUpdate(object sender, DoWorkEventArgs e)
        {
            // The "none" choice has no package, so there is nothing to write.
            Package package = _device.GetSelectedPcrFirmwareCodeplugPair();
            if (package == null)
            {
                throw new LegacyCommonException(CommonErrorCode.Invalidpara, "SelectedCodeplug");
            }

            DeviceInfo = CommunicationClient.OpenConnection(_device.Device, RadioOperation.MdrUpdating, (BackgroundWorker)sender, true);
            try
            {
                PbaObject pba = CommunicationClient.ReadDevice(DeviceInfo);
                ValidateDevice(pba);
                RadioUpgradeResult result = Preserve(new KeyValuePair<DeviceInfo, PbaObject>(DeviceInfo, pba), package);
                CommunicationClient.UpdateDevice(DeviceInfo, result.Pba);
            }
            finally
            {
                // The connection is closed and the device reset whether or not the write went
                // through.
                CommunicationClient.CloseConnection(DeviceInfo);
            }
        }

        private void UpdateCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Logger.WriteEventEntry(GetType().Name + (e.Error == null ? " ends." : " fails."), LoggingLevel.Diagnostics);
        }
    }
}
