namespace Pritatro.CommonCPS.RadioManagement.Command.PCRPackage
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Pritatro.Common.LogUtility;

    /// <summary>
    /// Provide utility functions to get the firmware and codeplug version from package.
    /// </summary>
    public static class PackageFileHandler
    {
        #region Const
        /// <summary>
        /// MaxVersionPartCount and VersionPartLength are not read by the methods in this class; the
        /// codeplug version grouping uses literal 6 and 2.
        /// </summary>
        private const int MaxVersionPartCount = 3;
        private const int VersionPartLength = 2;
        private const string ExtensionPak = ".pak";
        private const string ExtensionLmx = ".lmx";
        private const string ExtensionZip = ".zip";
        private const string PrefixAP = "_ap"; 
        private const string PrefixAPOnly = "ap"; 
        private const string PrefixBP = "_bp";
        private const string PrefixBPOnly = "bp";
        #endregion

        #region Fields
        /// <summary>
        /// Region keys are matched case-sensitively, so "na" finds no pattern and only the generic
        /// "*.pak" search runs. EMEA/EM, LA/LACR and AS/APAC share a pattern.
        /// </summary>
        private static readonly Dictionary<string, string> _patternPakMap = new Dictionary<string, string>()
        {
            { "NA", "*_N_*.pak" },
            { "EMEA", "*_E_*.pak" },
            { "EM", "*_E_*.pak"},
            { "LA", "*_L_*.pak" },
            { "LACR", "*_L_*.pak"},
            { "AS", "*_A_*.pak" },
            { "APAC", "*_A_*.pak"}
        };
        #endregion

        private static string FilePattern(string extension)
        {
            return $"*{extension}";
        }

        /// <summary>
        /// Extract firmware and codeplug version.
        /// </summary>
        /// <param name="packagePath">Package path.</param>
        /// <param name="region">Package region.</param>
        /// <returns></returns>
        public static PackageFwCpInfo GetFwCpVersions(string packagePath, string region)
        {
            // An empty info object is returned rather than null whenever the folder or a needed
            // file is missing, so callers always get an instance.
            var packageFwCpInfo = new PackageFwCpInfo();
            var packageDirectory = new DirectoryInfo(packagePath);
            if (!packageDirectory.Exists)
            {
                return packageFwCpInfo;
            }

            var zipFileName = GetZipFirmwareUpgradeFile(packageDirectory);
            var lmxFileName = GetLmxFirmwareUpgradeFile(packageDirectory);
            var pakFileName = GetPakCodeplugFile(packageDirectory, region);

            // A ZIP name wins when both exist; the LMX search still runs but its result is then
            // unused.
            var firmwareFileName = zipFileName ?? lmxFileName; // Priority: ZIP > LMX

            // Versions are filled only when both a firmware file and a codeplug file were found;
            // one without the other yields no versions at all.
            if (pakFileName == null || firmwareFileName == null)
            {
                return packageFwCpInfo;
            }
                        
            packageFwCpInfo.PrimaryFirmwareVersion = GetPrimaryFirmwareVersion(firmwareFileName);
            packageFwCpInfo.SecondaryFirmwareVersion = GetSecondaryFirmwareVersion(firmwareFileName);
            packageFwCpInfo.CodeplugVersion = GetCodeplugVersion(pakFileName);
            
            return packageFwCpInfo;
        }

        private static string GetZipFirmwareUpgradeFile(DirectoryInfo packageDirectory)
        {
            // Only the top folder is searched, and with several matches the first one the file
            // system returns is used, which is not guaranteed to be alphabetical.
            return packageDirectory.GetFiles(FilePattern(ExtensionZip), SearchOption.TopDirectoryOnly).FirstOrDefault()?.Name;
        }

        private static string GetLmxFirmwareUpgradeFile(DirectoryInfo packageDirectory)
        {
            return packageDirectory.GetFiles(FilePattern(ExtensionLmx), SearchOption.TopDirectoryOnly).FirstOrDefault()?.Name;
        }

        /// <summary>
        /// Patterns are tried in order, so a region-specific pak file beats any other pak file;
        /// unlike the firmware search this one descends into subfolders.
        /// </summary>
        private static string GetPakCodeplugFile(DirectoryInfo packageDirectory, string region)
        {
            foreach (var pattern in GetPakFilePatterns(region))
            {
                var fileName = packageDirectory.GetFiles(pattern, SearchOption.AllDirectories).FirstOrDefault()?.Name;
                if (fileName != null)
                {
                    return fileName;
                }
            }

            return null;
        }

        /// <summary>
        /// Get pak file match patterns.
        /// </summary>
        /// <param name="region">Region, like NA, EMEA, LA, AS, EM, LACR, APAC</param>
        /// <returns>List of file pattern.</returns>
        public static List<string> GetPakFilePatterns(string region)
        {
            var patterns = new List<string>();

            // Null or empty regions skip the lookup because Dictionary.TryGetValue throws on a
            // null key.
            if (!string.IsNullOrEmpty(region) && _patternPakMap.TryGetValue(region, out var pattern))
            {
                patterns.Add(pattern);
            }

            // The generic pattern is always last, so a package without region-tagged pak files
            // still yields a codeplug file.
            patterns.Add(FilePattern(ExtensionPak));

            return patterns;
        }

        /// <summary>
        /// Get v80 primary firmware version.
        /// </summary>
        /// <param name="firmwareFileName">Firmware file name.</param>
        /// <returns>Firmware version.</returns>
        public static string GetPrimaryFirmwareVersion(string firmwareFileName)
        {
            // ToLower makes ".ZIP" and ".Zip" match the lowercase extension constants.
            string extension = Path.GetExtension(firmwareFileName).ToLower();
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(firmwareFileName);

            // v80 only has zip file.
            if (ExtensionZip == extension)
            {
                // Item name: R01.04.22.00_ap_660.bp_S2315.0057.0207_1036.zip
                try
                {
                    // Firmware versions package built from CentOS uses "ap" instead of "_ap" prefix
                    if (fileNameWithoutExtension.Contains(PrefixAPOnly))
                    {
                        // Firmware versions package built from CentOS uses "ap" instead of "_ap" prefix
                        return fileNameWithoutExtension.Contains(PrefixAP)  // DO NOT change the sequences of "PrefixAP" and "PrefixAPOnly", otherwise, the string 'ap' will be split two parts, like:
                                                                            // 8.56.59.00_ap_8.56.59.00 --> need to be : 8.56.59.00 _ap_ 8.56.59.00
                                                                            // but, with wrong sequences -->               8.56.59.0  _ap  _  ap 8.56.59.00
                            ? fileNameWithoutExtension.Split(new[] { PrefixAP }, StringSplitOptions.None).Last().Split(new[] { PrefixBP }, StringSplitOptions.None).First()
                            : fileNameWithoutExtension.Split(new[] { PrefixAPOnly }, StringSplitOptions.None).Last().Split(new[] { PrefixBP }, StringSplitOptions.None).First();
                    }

                    // A zip name containing no "ap" at all has no primary version and returns
                    // empty.
                    return string.Empty;
                }
                catch (System.Exception)
                {
                    return string.Empty; // there is no version need to be displayed
                }
            }
            
            // v80 does not has lmx file
            if (ExtensionLmx == extension)
            {
                return fileNameWithoutExtension;
            }

            return string.Empty; // there is no version need to be displayed
        }

        /// <summary>
        /// Get v80 secondary firmware version.
        /// </summary>
        /// <param name="firmwareFileName">Firmware file name.</param>
        /// <returns>Firmware version.</returns>
        public static string GetSecondaryFirmwareVersion(string firmwareFileName)
        {
            string extension = Path.GetExtension(firmwareFileName).ToLower();

            // v80 only has zip file, and LMX has no secondary firmware version.
            if (ExtensionZip == extension)
            {
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(firmwareFileName);
                // Item name: R01.04.22.00_ap_660.bp_S2315.0057.0207_1036.zip
                try
                {
                    // Firmware versions package built from CentOS uses "bp" instead of "_bp" prefix
                    return fileNameWithoutExtension.Contains(PrefixBP)
                        ? fileNameWithoutExtension.Split(new[] { PrefixBP }, StringSplitOptions.None).Last()
                        : fileNameWithoutExtension.Split(new[] { PrefixBPOnly }, StringSplitOptions.None).Last();
                }
                catch (System.Exception)
                {
                    return string.Empty; // there is no version need to be displayed
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Get v80 codeplug version.
        /// </summary>
        /// <param name="codeplugPakFileName">Codeplug file name.</param>
        /// <returns>Codeplug version.</returns>
        public static string GetCodeplugVersion(string codeplugPakFileName)
        {
            // Item name: PCM_NA_BEN2022_22_09_13_09_00.pak
            string lastSplitItem = Path.GetFileNameWithoutExtension(codeplugPakFileName).Split('_').LastOrDefault();

            // Split always returns at least one element, so this branch is not reached; an empty
            // last part instead yields an empty version through the loop below.
            if (lastSplitItem == null)
            {
                return string.Empty;
            }

            // An odd trailing character is dropped so only whole two-digit pairs are used, e.g.
            // length 7 becomes 6.
            int allowedLength = lastSplitItem.Length - lastSplitItem.Length % 2;
            
            StringBuilder buffer = new StringBuilder();
            // At most three pairs are taken; for "PCM_NA_BEN2022_22_09_13_09_00" the last item is
            // "00", giving "00", while "306912" gives "30.69.12".
            int firstGroupCount = allowedLength < 6 ? allowedLength : 6;
            for (int idx = 0; idx < firstGroupCount; idx++)
            {
                buffer.Append(lastSplitItem[idx]);

                bool postAdd = idx % 2 != 0; // 0/2/4 shall not
                bool prevent = idx < firstGroupCount - 1; // prevent "30.69.12."
                if (postAdd && prevent)
                {
                    buffer.Append('.');
                }
            }

            return buffer.ToString();
        }
    }
}
