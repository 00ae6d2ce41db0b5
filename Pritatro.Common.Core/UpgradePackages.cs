using System.Collections.Generic;
using System.Linq;

namespace Pritatro.Common.Core
{
    /// <summary>
    /// Whether a 700/900 firmware runs split or converged (model number 'J' at index 8).
    /// </summary>
    public enum FirmwareMode
    {
        Split,
        Converged
    }

    /// <summary>
    /// A firmware package read from an upgrade package file: its description and, once analysed,
    /// the sub firmwares keyed by the GUID each section was replaced with (their URLs).
    /// </summary>
    public class FWPackage
    {
        private readonly List<KeyValuePair<string, byte[]>> subFirmwares = new List<KeyValuePair<string, byte[]>>();

        public string PackageName { get; set; }

        public string PackageVersion { get; set; }

        public string SecondaryPackageVersion { get; set; }

        public string BaseSoftwareVersion { get; set; }

        public string PackageDescription { get; set; }

        public string TargetModel { get; set; }

        public string BuildNumber { get; set; }

        public string FullName { get; set; }

        public long Size { get; set; }

        public FirmwareMode FirmwareMode { get; set; }

        /// <summary>
        /// No package file was found for it.
        /// </summary>
        public bool IsEmpty
        {
            get { return string.IsNullOrEmpty(FullName); }
        }

        /// <summary>
        /// A Mackenzie firmware whose file was not found in its folder.
        /// </summary>
        public bool IsMackenziePackageEmpty
        {
            get { return string.IsNullOrEmpty(FullName) && string.IsNullOrEmpty(PackageName); }
        }

        public void AddSubFirmware(string url, byte[] data)
        {
            subFirmwares.Add(new KeyValuePair<string, byte[]>(url, data));
        }

        public IEnumerable<string> GetFirmwareUrls()
        {
            return subFirmwares.Select(x => x.Key).ToList();
        }

        public Dictionary<string, byte[]> GetSubFirmwaresMap()
        {
            return subFirmwares.ToDictionary(x => x.Key, x => x.Value);
        }
    }

    /// <summary>
    /// A codeplug package (.pak beside its .lmx) of an upgrade package folder.
    /// </summary>
    public class CPPackage
    {
        public string PackageName { get; set; }

        public string PackageVersion { get; set; }

        public string PackageDescription { get; set; }

        public string ProductionName { get; set; }

        public string ModelNo { get; set; }

        public string TanapaNo { get; set; }

        public string Region { get; set; }

        public string RDate { get; set; }

        public string FullName { get; set; }

        public long Size { get; set; }

        /// <summary>
        /// No matching .pak/.lmx pair was found.
        /// </summary>
        public bool IsEmpty
        {
            get { return string.IsNullOrEmpty(FullName); }
        }
    }

    public class FWCPPair
    {
        public FWPackage Firmware { get; set; }

        public CPPackage Codeplug { get; set; }
    }

    /// <summary>
    /// The firmware/codeplug pairs of one installed package group; its versions are those of its
    /// first pair and its size that of all its package files.
    /// </summary>
    public class UpgradePackageGroup
    {
        public UpgradePackageGroup()
        {
            PackagePairList = new List<FWCPPair>();
        }

        public string PackageName { get; set; }

        public string Region { get; set; }

        public string RDate { get; set; }

        public List<FWCPPair> PackagePairList { get; private set; }

        public bool IsEmpty
        {
            get { return !PackagePairList.Any(); }
        }

        public string FirmwareVersion
        {
            get { return PackagePairList.FirstOrDefault()?.Firmware?.PackageVersion; }
        }

        public string SecondaryFirmwareVersion
        {
            get { return PackagePairList.FirstOrDefault()?.Firmware?.SecondaryPackageVersion; }
        }

        public string CodeplugVersion
        {
            get { return PackagePairList.FirstOrDefault()?.Codeplug?.PackageVersion; }
        }

        public long Size
        {
            get
            {
                return PackagePairList.Select(x => x.Firmware).Distinct().Sum(x => x.Size)
                       + PackagePairList.Select(x => x.Codeplug).Distinct().Sum(x => x.Size);
            }
        }

        public void Add(FWCPPair pair)
        {
            PackagePairList.Add(pair);
        }
    }
}
