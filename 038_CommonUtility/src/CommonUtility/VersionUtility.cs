/*
 * Reads fixed-position major and minor numbers from version strings, parses versions with
 * System.Version after trimming letter prefixes, and joins firmware version parts.
 */
using System;
using System.Linq;

namespace CommonUtility
{
    public static class VersionUtility
    {
        public static int Major(string Version)
        {
            // The fields are read by position. For "R01.02.00", Major reads "01" from index 1 and
            // gives 1, and Minor reads "02" from index 4 and gives 2. A string that is too short
            // makes Substring throw, and non-digits make Convert throw FormatException.
            return Convert.ToInt16(Version.Substring(1, 2), 10);
        }

        public static int Minor(string Version)
        {
            return Convert.ToInt16(Version.Substring(4, 2), 10);
        }

        public static bool NoSignificantChange(string sourceVer, string targetVer)
        {
            return ((Major(sourceVer) == Major(targetVer)) && (Minor(sourceVer) == Minor(targetVer)));
        }

        public static bool CpNoLessThanFW_Major(string CodeplugVersion, string FirmwareVersion)
        {
            return (Major(CodeplugVersion) >= Major(FirmwareVersion));
        }

        public static string GetCleanVersionString(string Version)
        {
            // Trim removes any run of R, B or D from both ends but keeps letters in the middle;
            // for example, "R01.02.00D" becomes "01.02.00".
            return Version.Trim(new char[] { 'R', 'B', 'D' });
        }

        public static bool ValidateFirmwareAndCodeplugVersion(string codeplugVersionTo, string codeplugVersionFrom)
        {
            Version firmwareVersion = new Version(VersionUtility.GetCleanVersionString(codeplugVersionFrom));
            Version codeplugVersion = new Version(VersionUtility.GetCleanVersionString(codeplugVersionTo));

            // The comparison is strict: "R01.03.00" against "R01.02.00" gives 1.3.0 > 1.2.0, which
            // is true, while equal versions give false.
            return (codeplugVersion > firmwareVersion);
        }

        public static string GetApBpFirmwareVersion(string primaryFwVer, string secondaryFwVer)
        {
            var strs = new string[] { primaryFwVer, secondaryFwVer };
            // Empty parts are dropped: ("A1", "B2") gives "A1_B2", ("A1", null) gives "A1", and
            // two empty parts give "".
            var fwVer = string.Join("_", Array.FindAll<string>(strs, s => !string.IsNullOrEmpty(s)));
            return fwVer;
        }
    }
}
