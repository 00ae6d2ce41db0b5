/*
 * Every member works on DeviceInfo values: OpenConnection and FilterAndConnectDevice each give
 * back a device, and ValidateDevice and FilterAndConnectDevice also take the user's operation
 * type.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    /// <summary>
    /// Opens, checks and closes the connection to the device an operation works on.
    /// </summary>
    public interface IConnectHandler
    {
        DeviceInfo ConnectedDevice { get; }

        BackgroundWorker BackgroundWorkerCcc { get; }

        DeviceInfo OpenConnection(DeviceInfo device, RadioOperation radioOperation);

        void CloseConnection();

        void WaitForDeviceGetsConnected(DeviceInfo device);

        bool ValidateDevice(DeviceInfo connectedDevice, UserOperationType userOpType, PasswordContext passwordContext);

        void CreateAuthInfo(DeviceInfo device);

        /// <summary>
        /// Returns whether a device was matched. The match comes back through the out parameter,
        /// and the archive's device and the user operation are what it is matched against.
        /// </summary>
        bool FilterAndConnectDevice(IList<DeviceInfo> availableDevices, DeviceInfo archiveDevice, UserOperationType userOpType, out DeviceInfo matchedDevice);

        bool VerifyDeviceStaysConnected(DeviceInfo connectedDevice);
    }
}
