/*
 * Runs as one background stage that takes a backup of the parent write handler's Configuration
 * through its ConfigurationBackup and stores it in BackupConfigruation, timed under a performance
 * sub-measurement when a measurer exists; completion needs no follow-up.
 */
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    internal class BackupWorker : CpsWorker<IWriteDeviceHandler>, IBackgroundWorkerHandler
    {
        public string Name { get; } = "[Backup Configuration]";

        public BackupWorker(Func<IWriteDeviceHandler> getParentHandler) :
            base(getParentHandler)
        {
        }

        public void DoWork(object sender, DoWorkEventArgs e)
        {
            using (ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new Pritatro.Common.LogUtility.PerformanceMeasurement.OperationInfo(ParentHandler.OpType, Name)))
            {
                // If Backup throws, the assignment does not happen, the earlier value stays and
                // the exception leaves DoWork. The write handler disposes the stored backup in its
                // own Dispose.
                ParentHandler.BackupConfigruation = ParentHandler.ConfigurationBackup.Backup(ParentHandler.Configuration);
            }
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
    }
}
