/*
 * Refreshes the archive view for the parent handler's ArchiveGuid and then reopens the
 * configuration editor for it. Both steps are timed as one performance sub-measurement when a
 * measurer is present. RuntimeInfo.ReloadConfiguration is a global flag that is raised only for
 * the duration of the editor call.
 */
using System.ComponentModel;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers
{
    internal class RefreshUiWorker : CpsWorker<ICpsWorkerContext>, IBackgroundWorkerHandler
    {
        public string Name { get; } = "[Refresh UI]";

        public RefreshUiWorker(System.Func<ICpsWorkerContext> getParentHandler) : base(getParentHandler)
        {
        }

        public void DoWork(object sender, DoWorkEventArgs e)
        {
            // The null-conditional turns this into a plain scope when no PerformanceMeasurer is
            // configured, since a using block on a null resource is allowed.
            using (this.ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(this.ParentHandler.OpType, this.Name)))
            {
                this.ParentHandler.Logger.WriteEventEntry("Refresh UI starts.", LoggingLevel.Diagnostics);
                this.ParentHandler.CpsInternalInstances.ArchiveHandler.RefreshUi(this.ParentHandler.ArchiveGuid);
                this.ParentHandler.Logger.WriteEventEntry("Refresh UI ends.", LoggingLevel.Diagnostics);
                this.ParentHandler.Logger.WriteEventEntry("Show Configuration starts.", LoggingLevel.Diagnostics);
                // The flag is true only while the configuration editor is being shown and is
                // cleared right after that call returns.
                RuntimeInfo.ReloadConfiguration = true;
                this.ParentHandler.CpsInternalInstances.Interaction.ShowConfigurationEditor(this.ParentHandler.ArchiveGuid);
                RuntimeInfo.ReloadConfiguration = false;
                this.ParentHandler.Logger.WriteEventEntry("Show Configuration ends.", LoggingLevel.Diagnostics);
            }
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
    }
}
