using System.Collections.Generic;
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.Global;
using static Pritatro.CommonCPS.RadioManagement.Global.Constants;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Has no parameters, so handlers cannot tell which device connection closed or faulted.
    /// </summary>
    public delegate void ConnectionClosedFaulted();
    public interface ICommunicationService
    {
        #region API Encapsulation
        IList<DeviceInfo> ListConnectedDevices();
        /// <summary>
        /// The bgWorker is passed so a long open can report progress or see cancellation. Extended
        /// device info is read unless the caller passes false.
        /// </summary>
        DeviceInfo OpenConnection(DeviceInfo deviceInfo, RadioOperation op, BackgroundWorker bgWorker, bool getExtendedDeviceInfo = true);
        /// <summary>
        /// Returns a session id, so callers should keep the returned value rather than the one they
        /// passed in.
        /// </summary>
        ushort ResetSessionType(DeviceInfo deviceInfo, RadioOperation opType, ushort currentSessionID);
        /// <summary>
        /// Both optional parameters default to null, which means no reference PBA and no skipped
        /// ISH types.
        /// </summary>
        PbaObject ReadDevice(DeviceInfo deviceInfo, PbaObject referencePba = null, List<ushort> skippedIshTypes = null);
        PasswordStatus ValidateLocalPassword(DeviceInfo deviceInfo, string password);
        void WriteDevice(DeviceInfo deviceInfo, PbaObject pbaObject);
        void UpdateDevice(DeviceInfo deviceInfo, PbaObject pbaObject);
        /// <summary>
        /// Closes a connection to a device.
        /// This will close an open ARC channel for a serial port Device, Wi-Fi Device, or Ethernet 
        /// Device and then close the current connection to the serial port, Wi-Fi, or Ethernet with the Device.
        /// </summary>
        /// <param name="deviceInfo"></param>
        /// <param name="resetDevice"></param>
        void CloseConnection(DeviceInfo deviceInfo, bool resetDevice = true);
        /// <summary>
        /// The feature ids are raw byte arrays; the list may hold several to enable in one
        /// exchange.
        /// </summary>
        void EnableDeviceFeature(DeviceInfo deviceInfo, string exchangeData, List<byte[]> featureIDs);
        void EnableDeviceFeatures(DeviceInfo deviceInfo, FileItem capabilityFile);
        string ReadHashInputAndValidate(DeviceInfo deviceInfo, PbaObject validatePba, List<DataBlockItem> blockList);
        RadioUpdateStatus QueryRadioUpdateStatus(DeviceInfo deviceInfo);
        ExtendedDeviceInfo ReadExtendedDeviceInfo(DeviceInfo deviceInfo);
        #endregion
    }
}
