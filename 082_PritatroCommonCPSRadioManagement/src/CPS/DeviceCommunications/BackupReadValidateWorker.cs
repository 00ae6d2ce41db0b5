/*
 * Runs a backup in parallel with a read-then-validate sequence, all inside one performance
 * sub-measurement. DoWork takes the backup, read-codeplug and validate workers from the parent
 * write-device handler. It arranges them as a WorkerHandlerFlow tree: a root with two parallel
 * branches, one holding only the backup worker and one holding the read and validate workers in
 * series.
 */
using System;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    /// <summary>
    /// BackupReadValidateWorker is a parallel worker which split backupworker and readvalidateworker,
    /// so that these two worker parallel</summary>
    internal class BackupReadValidateWorker : CpsWorker<IWriteDeviceHandler>, IBackgroundWorkerHandler
    {
        /// <inheritdoc />
        public string Name { get; } = "[Parallel-BackupReadValidate]";

        public BackupReadValidateWorker(Func<IWriteDeviceHandler> getParentHandler) : base(getParentHandler)
        {
        }

        /// <inheritdoc />
        public void DoWork(object sender, DoWorkEventArgs e)
        {
            // ParentHandler calls the factory delegate on every access, so the handler is fetched
            // once here and reused to build the flows.
            var parentHandler = this.ParentHandler;
            if (parentHandler == null)
            {
                throw new LegacyCommonException(CommonErrorCode.GeneralError, "The ParentHandler is not IWriteDeviceHandler.");
            }

            var opType = this.ParentHandler.OpType;
            using (
                this.ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(
                    new OperationInfo(opType, this.Name)))
            {
                var backParallelFlow = new WorkerHandlerFlow();
                backParallelFlow.SeriesWorkerHandlers.Add(parentHandler.BackupWorker);

                var validateFlow = new WorkerHandlerFlow();
                // The read is added before validation because the read worker stores
                // ReadRadioGuid, and validation such as CpsLiteValidateWorker rejects an empty
                // one.
                validateFlow.SeriesWorkerHandlers.Add(parentHandler.CommunicateReadCodeplugWorker);
                validateFlow.SeriesWorkerHandlers.Add(parentHandler.ValidateWorker);

                var parallelFlowRoot = new WorkerHandlerFlow();
                parallelFlowRoot.ParallelFlows.Add(backParallelFlow);
                parallelFlowRoot.ParallelFlows.Add(validateFlow);

                // Invoking the root runs both branches as arranged above.
                parallelFlowRoot.Invoke();
            }
        }

        /// <inheritdoc />
        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
    }
}
