using System;

namespace commonLicensing
{
    /// <summary>
    /// The licence server settings the client names. No file shows the licence servers or their
    /// addresses, so the address type has no members and no address is known: asking for one fails,
    /// and licensing cannot start (no licence passes).
    /// </summary>
    public static class PublicCommonLicenseConstants
    {
        public enum LicenseServerAddressType
        {
        }

        public static string GetLicenseServerAddress(this LicenseServerAddressType licenseServerAddressType)
        {
            throw new InvalidOperationException("No licence server address is known for " + licenseServerAddressType + ".");
        }
    }
}
