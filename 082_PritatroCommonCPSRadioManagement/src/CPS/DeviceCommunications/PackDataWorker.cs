/*
 * Packs the parent's configuration into a PBA for programming. It gathers LP, VA and TTS package
 * file lists and builds cruncher data from the configuration and radio. Feature operations then
 * pack it for the connected device, and the target PBA and document go back to the parent, with
 * editing restarted on the new document. If packing fails, completion restores a backup
 * configuration when the parent is a write handler that holds one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Cps2Exception = Pritatro.Common.LegacyCustomException.Cps2Exception;
using Pritatro.Common.Communication.Pba;
using BL.Core.Interface;
using Radio = Pritatro.CommonCPS.Server.EntityModel.Radio;
using CommonServiceLocator;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    internal class PackDataWorker : CpsWorker<IProgramDeviceHandler>, IBackgroundWorkerHandler
    {
        public string Name { get; } = "[Pack Data]";

        public PackDataWorker(Func<IProgramDeviceHandler> getParentHandler)
            : base(getParentHandler)
        {
        }

        public void DoWork(object sender, DoWorkEventArgs e)
        {
            using (ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(ParentHandler.OpType, Name)))
            {
                try
                {
                    ParentHandler.Logger.WriteEventEntry("Pack Data starts.");
                    // One list per package type; each key is added once, so Add never meets a
                    // duplicate.
                    var packageFileListDict = new Dictionary<PackageType, List<string>>();
                    packageFileListDict.Add(PackageType.LP, ServiceUtility.ListLpkFiles());
                    packageFileListDict.Add(PackageType.VA_FILE, ServiceUtility.ListVaFiles());
                    packageFileListDict.Add(PackageType.CPS20TTS_FILE, ServiceUtility.ListTtsFiles());

                    // RadioArchiveInfo is set by MergeDataWorker after a merge; when it is null,
                    // the configuration's own radio is used.
                    var cruncherData = PrepareCpsCruncherData(ParentHandler.Configuration, ParentHandler.RadioArchiveInfo, packageFileListDict);

                    // This method reads TargetPba and TargetDocument from cruncherData after this
                    // call.
                    ParentHandler.CpsInternalInstances.FeatureOperations.PackData(cruncherData, ParentHandler.ConnectedDevice);

                    ParentHandler.PbaToProgram = cruncherData.TargetPba;
                    // The packed document replaces the configuration's, so
                    // CommunicateProgramWorker logs from the packed document.
                    ParentHandler.Configuration.BLDocument = cruncherData.TargetDocument;
                    ParentHandler.CpsInternalInstances.EditorOperations.BeginEditDocument(ParentHandler.Configuration.BLDocument);
                }
                finally
                {
                    ParentHandler.Logger.WriteEventEntry("Pack Data ends.");
                }
            }
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The null-conditional also tolerates missing event args; success needs no recovery.
            if (e?.Error != null)
            {
                using (ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(ParentHandler.OpType, "[Recover Configuration]")))
                {
                    // Applies only when the handler implements IWriteDeviceHandler and its backup
                    // is a non-null Configuration.
                    if ((ParentHandler as IWriteDeviceHandler)?.BackupConfigruation is Configuration backupConfiguration)
                    {
                        ParentHandler.Configuration = backupConfiguration;
                        // Restarts editing on the restored document, as the success path does for
                        // the packed one.
                        ParentHandler.CpsInternalInstances.EditorOperations.BeginEditDocument(ParentHandler.Configuration.BLDocument);
                    }
                }
            }
        }

        private CpsCruncherData PrepareCpsCruncherData(Configuration uiConfiguration, ArchiveInfo archiveInfo, Dictionary<PackageType, List<string>> packageFileListDict)
        {
            // The archive's radio wins when present. For example, after a merge it is the read
            // device's radio, not the edited configuration's.
            var radio = archiveInfo == null ? uiConfiguration.Radio : archiveInfo.Radio;
            // No current PBA is supplied, and the working codeplug serves as both current and last
            // codeplug.
            var data = new CpsCruncherData()
            {
                CurrentDocument = uiConfiguration.BLDocument,
                CurrentPba = null,
                Radio = radio,
                Codeplug = radio.WorkingCodeplug,
                LastCodeplug = radio.WorkingCodeplug,
                PackageFileList = packageFileListDict,
            };
            return data;
        }
    }
}
