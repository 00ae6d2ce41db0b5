using System;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// What a sequence manager reads from a device (ReadDeviceInfo) and how it is connected.
    /// Serializable: virtual radio files (.xpba) hold it binary-serialized.
    /// </summary>
    [Serializable]
    public class DeviceInfo
    {
        public ProductFamily Family { get; set; }

        public string SerialNumber { get; set; }

        public string ModelNumber { get; set; }

        public string CodeplugVersion { get; set; }

        public string SoftwareVersion { get; set; }

        public string TanapaNumber { get; set; }

        public string IMEI { get; set; }

        /// <summary>
        /// The id the program gives a connected radio ("VR_" and a number for a virtual one).
        /// </summary>
        public string RadioID { get; set; }

        public RadioState RadioState { get; set; }

        public ConnectionInfo ConnectionInfo { get; set; }

        public string RadioBBFSuiteVersion { get; set; }

        public string PendingBBFSuiteVersion { get; set; }

        public string CodeplugSessionID { get; set; }

        public byte DownloadPercent { get; set; }

        public RadioStorage RadioStorage { get; set; }

        /// <summary>
        /// Reached over the air (OTAP, or an external MDM which is an OTAP connection too).
        /// </summary>
        public bool IsOtapDevice()
        {
            return ConnectionInfo != null
                && (ConnectionInfo.ConnectionType & (ConnectionType.OTAP | ConnectionType.External_MDM)) != 0;
        }

        /// <summary>
        /// Reached for remote programming through a PCR radio.
        /// </summary>
        public bool IsRRPDevice()
        {
            return ConnectionInfo != null && (ConnectionInfo.ConnectionType & ConnectionType.PCRRadio) != 0;
        }
    }

    /// <summary>
    /// The device information read after the radio is identified; the device families add their
    /// own fields.
    /// </summary>
    [Serializable]
    public class ExtendedDeviceInfo : DeviceInfo
    {
    }

    /// <summary>
    /// How and in which session a device is reached.
    /// </summary>
    [Serializable]
    public class ConnectionInfo
    {
        public ConnectionType ConnectionType { get; set; }

        public OTAPConnectionType OtapConnectionType { get; set; }

        /// <summary>
        /// The open session with the device; 0 when none is open.
        /// </summary>
        public ushort SessionID { get; set; }

        /// <summary>
        /// The device's address on its connection (an IP address for a networked radio).
        /// </summary>
        public string UniqueAddress { get; set; }

        /// <summary>
        /// What the connection may authenticate the device with (its pre-shared keys).
        /// </summary>
        public System.Collections.Generic.List<AuthenticationInfo> AuthInfoList { get; set; }
    }

    /// <summary>
    /// Whether a device's information is current (Valid) or its session has ended (Closed).
    /// Numbered in order.
    /// </summary>
    public enum RadioState
    {
        Valid,
        Closed,
    }
}
