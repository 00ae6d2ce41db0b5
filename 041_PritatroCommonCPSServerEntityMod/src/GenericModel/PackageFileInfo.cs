using System;
using System.Collections.Generic;
using System.IO;

namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel
{
    /// <summary>
    /// A package file handed to a package processor for analysis.
    /// </summary>
    [Serializable]
    public class PackageFileInfo
    {
        public FileInfo pkgFile { get; set; }
    }

    /// <summary>
    /// A PCR firmware file; analysing it fills in the decrypted sub firmwares by the GUID each
    /// section is replaced with.
    /// </summary>
    [Serializable]
    public class PCRFirmwareFileInfo : PackageFileInfo
    {
        /// <summary>
        /// The version of the tool reading the package; null passes every package's minimum.
        /// </summary>
        public Version RMVersion { get; set; }

        public Dictionary<string, byte[]> SubFirmwares { get; set; }
    }

    /// <summary>
    /// An installed PCR firmware/codeplug pair group: its title and region, and the folders that
    /// hold its firmware with one codeplug folder each below them.
    /// </summary>
    [Serializable]
    public class PCRFirmwareCodeplugPairPackageFileInfo : PackageFileInfo
    {
        /// <summary>
        /// The package's GUID, which the import selection (Firmware.Guid) is matched by.
        /// </summary>
        public string GUID { get; set; }

        public string Title { get; set; }

        public string Region { get; set; }

        public List<string> Path { get; set; }

        /// <summary>
        /// The release quarter, taken from the codeplugs found.
        /// </summary>
        public string RDate { get; set; }
    }
}
