/*
 * Names the WiFi network list set and, as string constants, the fields of each of its records.
 * Every field name carries the WIFILISTDLL_ prefix and the set name does not.
 */
namespace TALVINOR.RadioFeatures.Constraints.WIFINetworksListItems
{
    /// <summary>
    /// The WiFi network list set and the names of its fields.
    /// </summary>
    internal static class WIFINetworksListItems
    {
        /// <summary>
        /// RecordSetName names the set itself; every other constant names a field inside one of the
        /// set's records.
        /// </summary>
        public const string RecordSetName = "WIFINetworksListItems";
        public const string NetworkSSID = "WIFILISTDLL_SSID";
        /// <summary>
        /// The constant holds only the field's name, never a password value.
        /// </summary>
        public const string EncryptedNetworkPassword = "WIFILISTDLL_PASSWORD";
        public const string SecurityType = "WIFILISTDLL_SECURITYTYPE";
        public const string EAPMethods = "WIFILISTDLL_EAPMETHODS";
        public const string ValidateServerCertificate = "WIFILISTDLL_VALIDATESERVERCERTIFICATE";
        public const string Phase2Authentication = "WIFILISTDLL_PHASE2AUTHENTICATION";
        public const string Identity = "WIFILISTDLL_IDENTITY";
        public const string IdentityPassword = "WIFILISTDLL_IDENTITYPASSWORD";
        public const string AnonymousIdentity = "WIFILISTDLL_ANONYMOUSIDENTITY";
        public const string DeviceCommonCertificateId = "WIFILISTDLL_DEVICECOMMONCERTIFICATEID";
        public const string ApplyMSIWiFiCertificate = "WIFILISTDLL_APPLYMSIWIFICERTIFICATE";
        public const string OKC = "WIFILISTDLL_OKC";
        public const string WPA2FALLBACK = "WIFILISTDLL_WPA2FALLBACK";
    }
}
