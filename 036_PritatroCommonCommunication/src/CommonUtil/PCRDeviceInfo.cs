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
        /// The radio's region, the byte value of a RegionName (0 when unknown).
        /// </summary>
        public byte Region { get; set; }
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
