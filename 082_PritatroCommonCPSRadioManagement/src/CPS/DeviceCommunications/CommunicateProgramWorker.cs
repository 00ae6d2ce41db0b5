/*
 * Progress-bar worker that writes the parent handler's prepared PBA to the connected device. It
 * opens a program connection, writes, and then records the TLS-PSK state into the measurement. The
 * connection is closed and the end is logged in every case. The work is timed as a sub-measurement
 * when a measurer exists.
 */
using System;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    internal class CommunicateProgramWorker : CpsWorker<IProgramDeviceHandler>, IBackgroundWorkerHandler
    {
        public string Name { get; } = "[Communication Program]";

        public CommunicateProgramWorker(Func<IProgramDeviceHandler> getParentHandler)
            : base(getParentHandler)
        {
        }

        public void DoWork(object sender, DoWorkEventArgs e)
        {
            // Taken once, so the same connect handler that was opened is the one closed in
            // finally.
            var connectHandler = ParentHandler.ConnectHandler;
            using (ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(ParentHandler.OpType, Name)))
            {
                try
                {
                    ParentHandler.Logger.WriteEventEntry("Write device starts.");
                    connectHandler.OpenConnection(ParentHandler.ConnectedDevice, Pritatro.Common.Communication.CommonUtil.RadioOperation.Program);
                    // PbaToProgram is filled in by PackDataWorker.
                    CommunicationClient.WriteDevice(ParentHandler.ConnectedDevice, ParentHandler.PbaToProgram);
                    // Reached only after a successful write.
                    Utility.LogEltazoRadioInfo(ParentHandler.Configuration, ParentHandler.CpsInternalInstances, ParentHandler.Logger);
                }
                finally
                {
                    // Runs even when opening the connection or writing throws.
                    connectHandler.CloseConnection();
                    ParentHandler.Logger.WriteEventEntry("Write device ends.");
                }
            }
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
    }
}
