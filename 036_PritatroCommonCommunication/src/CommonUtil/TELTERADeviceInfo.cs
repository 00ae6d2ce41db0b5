using System;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// The inventory a TELTERA device reports over HTTP.
    /// </summary>
    [Serializable]
    public class TELTERADeviceInfo : ExtendedDeviceInfo
    {
        public string FirmwareVersion { get; set; }

        public string ProductIdentifier { get; set; }

        public string ManufacturerName { get; set; }

        public string InactivityTimer { get; set; }

        public string Staged { get; set; }

        public string RMVersion { get; set; }

        public string LastPackage { get; set; }

        public string Certificates { get; set; }

        public string ResultCode { get; set; }

        public string CurrentDevConfigVer { get; set; }

        public string SupportedDevConfigVer { get; set; }

        public string MCIFProfileName { get; set; }

        public string MCIFVersion { get; set; }
    }

    public static class TelteraDeviceInfoConverters
    {
        /// <summary>
        /// A device that reports only one of product identifier and model number gets the same
        /// value in the other.
        /// </summary>
        public static void UnifyProductIdentifierModelNumberValues(TELTERADeviceInfo deviceInfo)
        {
            if (string.IsNullOrEmpty(deviceInfo.ProductIdentifier))
            {
                deviceInfo.ProductIdentifier = deviceInfo.ModelNumber;
            }
            else if (string.IsNullOrEmpty(deviceInfo.ModelNumber))
            {
                deviceInfo.ModelNumber = deviceInfo.ProductIdentifier;
            }
        }

        /// <summary>
        /// Every product identifier a TELTERA device reports is of the TELTERA family.
        /// </summary>
        public static ProductFamily GetProductFamily(string productIdentifier)
        {
            return ProductFamily.TELTERA;
        }

        /// <summary>
        /// No device is known to report a persona mode, so none is appended to serial numbers.
        /// </summary>
        public static bool IsModeSupportedByDevice(string productIdentifier)
        {
            return false;
        }

        /// <summary>
        /// The inventory of every TELTERA device carries its MCIF profile name and version (the
        /// read sequence takes them from each device), so every device supports MCIF.
        /// </summary>
        public static bool IsMCIFSupportedByDevice(string productIdentifier)
        {
            return true;
        }

        /// <summary>
        /// Only the XT devices take the older Wi-Fi configuration layout; no XT model number is
        /// known, so every model gets the current layout.
        /// </summary>
        public static bool DoesRadioNeedsWiFiLegacyConfig(string modelNumber)
        {
            return false;
        }
    }
}
