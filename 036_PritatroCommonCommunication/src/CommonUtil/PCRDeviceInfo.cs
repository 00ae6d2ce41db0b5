using System;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// The mode a PCR repeater runs in.
    /// </summary>
    public enum RRPWorkMode
    {
        BOOTROM,
    }

    /// <summary>
    /// How a radio's password is kept: the salt and the hash algorithm.
    /// </summary>
    [Serializable]
    public class PasswordStatus
    {
        public byte[] Salt { get; set; }

        public uint AlgorithmID { get; set; }

        public PasswordPolicy Policy { get; set; }

        /// <summary>
        /// Password tries the radio still allows (Protected policy).
        /// </summary>
        public int RemainingAttempts { get; set; }

        /// <summary>
        /// Whether the last password check against the radio passed.
        /// </summary>
        public bool IsPasswordValidationSuccess { get; set; }
    }

    /// <summary>
    /// The extended identity of a PCR radio or repeater.
    /// </summary>
    [Serializable]
    public class PCRDeviceInfo : ExtendedDeviceInfo
    {
        public RRPWorkMode DeviceWorkMode { get; set; }

        public PasswordStatus PasswordStatus { get; set; }

        /// <summary>
        /// The radio's signature over its identity; null when the radio gave none.
        /// </summary>
        public DigitalSignature DigitalSignature { get; set; }

        /// <summary>
        /// The radio's region, the byte value of a RegionName (0 when unknown).
        /// </summary>
        public byte Region { get; set; }

        /// <summary>
        /// The radio takes its licenses through CLL, not through a feature exchange (FXP).
        /// </summary>
        public bool IsCLLCapable { get; set; }

        /// <summary>
        /// The radio's firmware id (CS_FWID).
        /// </summary>
        public string UUID { get; set; }

        /// <summary>
        /// A 32 MB flash platform (CS_FLASH_SIZE), not an 8 MB one.
        /// </summary>
        public bool Is32MPlatform { get; set; }

        /// <summary>
        /// Free memory of the radio, in bytes.
        /// </summary>
        public int AvailableMemory { get; set; }

        public string ApWifiMacAddress { get; set; }

        public string BluetoothMacAddress { get; set; }

        public string MacAddress { get; set; }

        /// <summary>
        /// MAC address of the first Ethernet port of a repeater.
        /// </summary>
        public string MacAddressPort1 { get; set; }

        public string BootloaderVersion { get; set; }

        public string L3BootloaderVersion { get; set; }

        public string KernelVersion { get; set; }

        public string ConfigurationVersion { get; set; }

        /// <summary>
        /// Version of the PSDT, its dots removed.
        /// </summary>
        public string PsdtVersion { get; set; }

        public string BpFirmwareVersion { get; set; }

        public string IMEI2 { get; set; }

        /// <summary>
        /// The firmware has digital (DSP) support (CS_FWTYPE other than analog).
        /// </summary>
        public bool IsDSPEnabled { get; set; }

        /// <summary>
        /// The firmware has DTP (CS_FWDTPEN).
        /// </summary>
        public bool IsDTPEnabled { get; set; }

        public string PhysicalSerialNumber { get; set; }

        public string ElectronicSerialNumber { get; set; }

        public byte? WarrantyDate { get; set; }

        public byte? SMADate { get; set; }

        /// <summary>
        /// Active versions of a repeater's FPGAs; null where the radio has none.
        /// </summary>
        public FpgaInfo FpgaInfo { get; set; }
    }

    /// <summary>
    /// The active versions of a repeater's controller and wireline FPGAs, their dots removed.
    /// </summary>
    [Serializable]
    public class FpgaInfo
    {
        public string FPGAControllerActiveVersion { get; set; }

        public string FPGAWirelineActiveVersion { get; set; }
    }

    /// <summary>
    /// An IP programming (LE) system: the remote host and port the radios are reached through,
    /// its authentication key, the local interface type and its alias.
    /// </summary>
    [Serializable]
    public class PCRIPSystemInfo
    {
        public PCRIPSystemInfo()
        {
            AuthenticationKey = new byte[0];
        }

        public byte[] AuthenticationKey { get; set; }

        public int LocalType { get; set; }

        public string RemoteHostNameOrAddress { get; set; }

        public int RemotePort { get; set; }

        public string SystemAlias { get; set; }
    }
}
