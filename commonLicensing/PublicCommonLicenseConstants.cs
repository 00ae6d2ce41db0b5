using System.Configuration;

namespace commonLicensing
{
    /// <summary>
    /// The licence server settings the client names: the app setting LicenseServerAddress names the
    /// address type, and the type's address is the app setting named after it.
    /// </summary>
    public static class PublicCommonLicenseConstants
    {
        public enum LicenseServerAddressType
        {
            /// <summary>The licence server whose address is the app setting LocalLicenseServerUrl.</summary>
            Local
        }

        public static string GetLicenseServerAddress(this LicenseServerAddressType licenseServerAddressType)
        {
            return ConfigurationManager.AppSettings[licenseServerAddressType + "LicenseServerUrl"];
        }
    }
}
