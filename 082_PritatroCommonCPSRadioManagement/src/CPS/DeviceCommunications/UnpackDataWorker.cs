/*
 * Turns the read radio data identified by the parent's ReadRadioGuid into an archived
 * configuration. It validates the device, builds the archive configuration, then logs the radio
 * info and records the radio alias from the stored archive. When DoWork finishes without error,
 * the completion step starts password validation with the device and the read Guid.
 */
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    internal class UnpackDataWorker : CpsWorker<IReadDeviceHandler>, IBackgroundWorkerHandler
    {
        public string Name { get; } = "[Unpack Data]";

        public UnpackDataWorker(Func<IReadDeviceHandler> getParentHandler) :
            base(getParentHandler)
        {
        }

        public void DoWork(object sender, DoWorkEventArgs e)
        {
            // measurer is null when there is no PerformanceMeasurer, and it is passed on to
            // BuildConfigurationForArchive in that state.
            using (IAutomaticPerformanceMeasurer measurer = ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(ParentHandler.OpType, Name)))
            {
                ParentHandler.CpsInternalInstances.CpsValidationService.ValidateDevice(ParentHandler.ReadRadioGuid);
                // Validation comes first, so if ValidateDevice throws, no archive configuration is
                // built.
                ParentHandler.CpsInternalInstances.ArchiveHandler.BuildConfigurationForArchive(ParentHandler.ReadRadioGuid, measurer);

                var archiveInfo = ParentHandler.CpsInternalInstances.CpsOperation.QueryArchiveInfo(ParentHandler.ReadRadioGuid);
                if(archiveInfo != null)
                {
                    Utility.LogEltazoRadioInfo(archiveInfo.UiConfiguration, ParentHandler.CpsInternalInstances, ParentHandler.Logger);
                }

                // The alias comes from a second archive query. Any missing link in the chain
                // yields a null parameter value instead of an exception.
                ParentHandler.CpsInternalInstances?.PerformanceMeasurer?.OperationInfo?.AddOrUpdateParameter("RadioAlias", ParentHandler.CpsInternalInstances?.CpsOperation?.QueryArchiveInfo(ParentHandler.ReadRadioGuid)?.Radio?.WorkingCodeplug?.RadioAlias);
            }
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null e is treated the same as a run without error.
            if (e?.Error == null)
            {
                PasswordContext context = new PasswordContext()
                {
                    Operation = ParentHandler.UserOpType,
                    Device = ParentHandler.ConnectedDevice,
                    XpbaGuid = ParentHandler.ReadRadioGuid
                };

                // Password validation starts only here, after DoWork has run with the
                // ReadRadioGuid placed in the context.
                ParentHandler.CpsInternalInstances.PasswordValidator.ValidatePassword(context, ParentHandler.CpsInternalInstances.ProgressBarService);
            }
        }
    }
}
