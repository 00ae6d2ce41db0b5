/*
 * Progress-bar step that builds the editor configuration from the archive identified by the
 * parent's ArchiveGuid. It is timed as a named sub-measurement when a measurer exists. Afterwards
 * it records the working codeplug's radio alias as a measurement parameter. If the measurer or
 * OperationInfo is missing the parameter is skipped; if any link of the archive-info chain is null
 * the parameter is stored as null. RunWorkerCompleted does nothing.
 */
using System.ComponentModel;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.SharedServices;


namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    internal class OpenConfigurationWorker : CpsWorker<IArchiveOperation>, IBackgroundWorkerHandler
    {
        public string Name { get; } = @"[Open Configuration]";
        public OpenConfigurationWorker(System.Func<IArchiveOperation> getParentHandler) : base(getParentHandler)
        {
        }

        public void DoWork(object sender, DoWorkEventArgs e)
        {
            // A null measurer gives using(null), which C# allows; the body still runs and there is
            // nothing to dispose.
            using (ParentHandler
                .CpsInternalInstances
                .PerformanceMeasurer
                ?.StartAutomaticSubMeasurer(new OperationInfo(ParentHandler.OpType, Name)))
            {
                // Relies on ArchiveGuid having been set by a parse step that ran earlier in the
                // same queue.
                ParentHandler.CpsInternalInstances.ArchiveHandler.BuildConfigurationForArchive(
                    ParentHandler.ArchiveGuid);

                //update measurer parameters
                ParentHandler
                    .CpsInternalInstances
                    ?.PerformanceMeasurer
                    ?.OperationInfo
                    ?.AddOrUpdateParameter(
                        "RadioAlias",
                        ParentHandler
                            .CpsInternalInstances
                            ?.CpsOperation
                            ?.QueryArchiveInfo(ParentHandler.ArchiveGuid)
                            ?.Radio
                            ?.WorkingCodeplug
                            ?.RadioAlias);
            }
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
    }
}
