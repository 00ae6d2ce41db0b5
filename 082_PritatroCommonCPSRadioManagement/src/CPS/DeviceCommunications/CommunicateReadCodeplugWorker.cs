/*
 * Reads the codeplug from the connected radio and registers it as a new archive entry for later
 * steps to work on. DoWork reads the device through CommunicationClient and stores the result with
 * AddXpbaData. It writes the returned guid to both ReadRadioGuid and ArchiveGuid on the shared
 * parent handler, then logs the radio state. The connection is closed and the end is logged
 * whether or not the read succeeds.
 */
using System;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.CPS.Utility;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.AppLicenses;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.Common.CustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    internal class CommunicateReadCodeplugWorker : CpsWorker<IDeviceCommunicationHandler>, IBackgroundWorkerHandler
    {
        public string Name { get; } = "[Communication Read Codeplug]";

        public CommunicateReadCodeplugWorker(Func<IDeviceCommunicationHandler> getParentHandler) : base(getParentHandler)
        {
        }

        public void DoWork(object sender, DoWorkEventArgs e)
        {
            using (this.ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(this.ParentHandler.OpType, this.Name)))
            {
                try
                {
                    this.ParentHandler.Logger.WriteEventEntry("Read Codeplug starts.", LoggingLevel.Diagnostics);
                    // Types in CpsSkippedIshTypes are excluded from the read. The returned data is
                    // kept on the handler for the archive and logging steps below.
                    this.ParentHandler.PbaFromRadio = CommunicationClient.ReadDevice(this.ParentHandler.ConnectedDevice, null, CommonUtility.RadioCommunicationUtility.CpsSkippedIshTypes);
                    this.ParentHandler.ReadRadioGuid = this.ParentHandler.CpsInternalInstances.CpsOperation.AddXpbaData(this.ParentHandler.ConnectedDevice, this.ParentHandler.PbaFromRadio);
                    // ArchiveGuid is pointed at the archive just created, so steps that read
                    // ArchiveGuid, such as RefreshUiWorker, act on this radio's data.
                    this.ParentHandler.ArchiveGuid = this.ParentHandler.ReadRadioGuid;
                    LogDevice log = new LogDevice(this.ParentHandler.CpsInternalInstances, this.ParentHandler.ConnectedDevice, this.ParentHandler.PbaFromRadio, this.ParentHandler.OpType);
                    // LogRadioState records state from the data just read, tagged with the
                    // handler's operation type.
                    log.LogRadioState();
                }
                finally
                {
                    //Close the connection to communication server.
                    this.ParentHandler.ConnectHandler.CloseConnection();
                    // Logged in the finally block, so the end marker appears even when the read or
                    // archive step throws; any exception still propagates after this block.
                    this.ParentHandler.Logger.WriteEventEntry("Read Codeplug ends.", LoggingLevel.Diagnostics);
                }
            }
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
    }
}
