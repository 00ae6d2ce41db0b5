using System;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    /// <summary>
    /// A handler that talks to one connected device: the connection and what was read from it.
    /// </summary>
    public interface IDeviceCommunicationHandler : ICpsWorkerContext
    {
        IConnectHandler ConnectHandler { get; }

        DeviceInfo ConnectedDevice { get; }

        Guid ReadRadioGuid { get; set; }

        PbaObject PbaFromRadio { get; set; }
    }
}
