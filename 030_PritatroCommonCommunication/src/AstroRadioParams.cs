/*
 * Holds the identity and version values read from an ASTRO radio as plain settable properties with
 * no logic. Nothing is checked or defaulted here, so any property not set stays null, zero, false
 * or Guid.Empty.
 */
using System;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// The identity and versions an ASTRO radio reports, as read by AstroSequenceManager before
    /// they are copied into an AstroDeviceInfo.
    /// </summary>
    internal class AstroRadioParams
    {
        public string SerialNumber { get; set; }
        public string ModelNumber { get; set; }
        public Guid Uuid { get; set; }
        public string CodeplugVersion { get; set; }
        public string PsdtVersion { get; set; }
        public string HostVersion { get; set; }
        public string PendingBbfBundleVersion { get; set; }
        public string CodeplugSessionID { get; set; }
        public string BBFBundleVersion { get; set; }
        /// <summary>
        /// Stored as one byte, so it holds 0 to 255.
        /// </summary>
        public byte DownloadPercent { get; set; }
        public string TuneVersion { get; set; }
        public string BootAppVersion { get; set; }
        public string DspVersion { get; set; }
        public string MaceFlashVersion { get; set; }
        public string OptBrdHardwareType { get; set; }
        /// <summary>
        /// False until set, the same as a read that never filled it.
        /// </summary>
        public bool OptBrdHwNotPresentFlag { get; set; }
        public string OptBoardName { get; set; }
        public string OptBrdHwHostVersion { get; set; }
        public string OptBrdFlashImageType { get; set; }
        public string OptBrdFlashImageVersion { get; set; }
        public string ConBrdHardwareType { get; set; }
        public string ConBrdHwHostVersion { get; set; }
        /// <summary>
        /// Raw bytes, unlike the string SerialNumber. The setter keeps the given array by
        /// reference, so later changes to that array show here.
        /// </summary>
        public byte[] ESerialNumber { get; set; }
        public string MaceHardwareType { get; set; }
        public string MaceHardwareVersion { get; set; }
        public string DefaultGatewayNetworkAttachmentValue { get; set; }
    }
}
