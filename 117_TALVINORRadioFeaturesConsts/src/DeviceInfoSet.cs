/*
 * Holds device information keys, most prefixed CS_. PWD_SALT, PWD_ALGID and the two RI_IMEI keys
 * keep constant names equal to their values.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of Device Info field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DeviceInfoSet
    {
        public const string BootloaderVersion = @"CS_BLVER";

        public const string PSDTVersion = @"CS_PSDTVER";
        public const string FlashSize = @"CS_FLASH_SIZE";

        public const string ControllerFPGAVersion = @"CS_CTRLFPGAVER";
        public const string WirelineFPGAVersion = @"CS_WLFPGAVER";
        public const string PWD_SALT = @"PWD_SALT";
        public const string PWD_ALGID = @"PWD_ALGID";
        public const string BluetoothMACAddress = @"CS_BTMACADDRESS";

        public const string ApWifiMACAddress = @"CS_APWIFIMACADDRESS";

        /// <summary>
        /// RI_IMEI and RI_IMEI2 are two separate keys, one per suffix.
        /// </summary>
        public const string RI_IMEI = @"RI_IMEI";
        public const string RI_IMEI2 = @"RI_IMEI2";

        /// <summary>
        /// CS_MACADDRESS is a separate key from the Bluetooth and AP Wi-Fi MAC keys above.
        /// </summary>
        public const string MACAddress = @"CS_MACADDRESS";
    }
}
