/*
 * Reads the connected radio as one background stage: it builds a reference PBA, reads the device
 * against it, saves voice announcement files, stores the read data and logs the radio state. The
 * results are written onto the parent handler (PbaFromRadio, ReadRadioGuid, ArchiveGuid) for later
 * stages such as unpacking. The connection is closed whether or not the read succeeds.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    internal class CommunicateReadDeviceWorker : CpsWorker<IDeviceCommunicationHandler>, IBackgroundWorkerHandler
    {
        public string Name { get; } = "[Communication Read Device]";

        public CommunicateReadDeviceWorker(Func<IDeviceCommunicationHandler> getParentHandler) :
            base(getParentHandler)
        {
        }

        public void DoWork(object sender, DoWorkEventArgs e)
        {
            // With a null PerformanceMeasurer no measurement is taken; using accepts a null
            // resource and disposes nothing.
            using (ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(ParentHandler.OpType, Name)))
            {
                try
                {
                    ParentHandler.Logger.WriteEventEntry("Read Device starts.", LoggingLevel.INFO);
                    // The reference PBA is built before the read and passed to ReadDevice.
                    var pbaBeforeRead = ParentHandler.CpsInternalInstances.CpsOperation.CreateReferencePbaWithVoiceAnnouncement(ParentHandler.ConnectedDevice);

                    ParentHandler.PbaFromRadio = SharedServices.CommunicationClient.ReadDevice(ParentHandler.ConnectedDevice, pbaBeforeRead);
                    ParentHandler.CpsInternalInstances.CpsOperation.SaveVaFilesFromPBA(ParentHandler.ConnectedDevice, ParentHandler.PbaFromRadio);

                    // The Guid returned when the read PBA is stored identifies the read radio. It
                    // is copied to ArchiveGuid so both refer to the same record.
                    ParentHandler.ReadRadioGuid = ParentHandler.CpsInternalInstances.CpsOperation.AddXpbaData(ParentHandler.ConnectedDevice, ParentHandler.PbaFromRadio);
                    ParentHandler.ArchiveGuid = ParentHandler.ReadRadioGuid;

                    RadioManagement.CPS.Utility.LogDevice logDevice = new RadioManagement.CPS.Utility.LogDevice(ParentHandler.CpsInternalInstances, ParentHandler.ConnectedDevice, ParentHandler.PbaFromRadio, ParentHandler.OpType);
                    logDevice.LogRadioState();
                }
                finally
                {
                    // Runs on success and on failure. Any exception from the try block still
                    // propagates after the connection is closed and the end is logged.
                    ParentHandler.ConnectHandler.CloseConnection();
                    ParentHandler.Logger.WriteEventEntry("Read Device ends.", LoggingLevel.INFO);
                }
            }
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
    }
}
