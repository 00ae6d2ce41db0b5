/*
 * Declares one-way service operations that report device events (connection, loss, switch-over)
 * and loss of the master system, so callers get no reply or fault back.
 */
using System.ServiceModel;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication.Component
{
    public interface IDiscoveryServiceEvent
    {
        [OperationContract(IsOneWay = true)]
        void OnDeviceConnected(DeviceEventArgs args);
        [OperationContract(IsOneWay = true)]
        void OnDeviceLost(DeviceEventArgs args);
        [OperationContract(IsOneWay = true)]
        void OnMasterSystemLost(DeviceEventArgs args);
        /// <summary>
        /// Switch-over takes SwitchOverEventArgs rather than the DeviceEventArgs used by the other
        /// three operations.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnDeviceSwitchOver(SwitchOverEventArgs args);
    }
}
