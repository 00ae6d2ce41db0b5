/*
 * Progress-bar step that validates the device held in the archive identified by the parent's
 * ArchiveGuid. It is timed as the "[Validate Archive]" sub-measurement. DoWork does not catch
 * exceptions from ValidateDevice, and RunWorkerCompleted does nothing.
 */
using System.ComponentModel;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    internal class ValidateArchiveWorker : CpsWorker<IArchiveOperation>, IBackgroundWorkerHandler
    {
        public string Name { get; } = @"[Validate Archive]";

        public ValidateArchiveWorker(System.Func<IArchiveOperation> getParentHandler) : base(getParentHandler)
        {
        }

        public void DoWork(object sender, DoWorkEventArgs e)
        {
            using (
                ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(
                    ParentHandler.OpType,
                    Name)))
            {
                ParentHandler.CpsInternalInstances.CpsValidationService.ValidateDevice(ParentHandler.ArchiveGuid);
            }
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
    }
}
