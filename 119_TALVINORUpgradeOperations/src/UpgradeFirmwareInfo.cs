using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Pritatro.Common.LegacyCustomException;
using static Pritatro.Common.Communication.Pba.RadioImage;

namespace TALVINOR.Upgrade.Operations
{
    /// <summary>
    /// The firmware package's description (its XML with each section's data replaced by the id
    /// of the sub-firmware sent to the radio, see 019's FirmwareAnalyzer): the items to flash,
    /// their target versions, and whether each differs from the radio. The sections are those the
    /// upgrade packages carry (FIRMWARE, PSDT, PSDTFILE, CONFIGURATION, KERNEL, BOOTLOADER or
    /// L2_BOOTLOADER, L3_BOOTLOADER, RAMDLOADER, PARTITION_TABLE, ROOT_FILE_SYSTEM, APP_UTILITIES,
    /// DATA_IMAGE, CONTROL_HEAD, PREUPGRADE, BOOTSCRIPT). No package shows the sections of the PS
    /// marker, file change list and global marker, so they are PS_MARKER, FILE_CHANGE_LIST and
    /// GLOBAL_MARKER; the RAM downloader and the file change list have no update file type of their
    /// own and stay Unknown.
    /// </summary>
    internal class UpgradeFirmwareInfo
    {
        private readonly XmlDocument document = new XmlDocument { XmlResolver = null };
        private readonly UpgradeRadioInfo radioInfo;
        private readonly CodeplugPakInfo codeplugPakInfo;
        private readonly List<string> fruFiles = new List<string>();
        private bool scriptCompressed;

        public UpgradeFirmwareInfo(string packageDescription)
        {
            document.LoadXml(packageDescription);
        }

        public UpgradeFirmwareInfo(string packageDescription, UpgradeRadioInfo radioInfo, CodeplugPakInfo codeplugPakInfo, UpgradeMode upgradeMode)
            : this(packageDescription)
        {
            this.radioInfo = radioInfo;
            this.codeplugPakInfo = codeplugPakInfo;
            UpgradeMode = upgradeMode;
        }

        public UpgradeMode UpgradeMode { get; }

        public UpgradeItem Firmware { get; } = new UpgradeItem(UpdateFileType.FIRMWARE);
        public UpgradeItem DspFirmware { get; } = new UpgradeItem(UpdateFileType.FIRMWARE);
        public UpgradeItem DtpFirmware { get; } = new UpgradeItem(UpdateFileType.DTP_FIRMWARE);
        public UpgradeItem PreUpgrade { get; } = new UpgradeItem(UpdateFileType.FIRMWARE);
        public UpgradeItem Psdt { get; } = new UpgradeItem(UpdateFileType.PSDT);
        public UpgradeItem Configuration { get; } = new UpgradeItem(UpdateFileType.CONFIGURATION);
        public UpgradeItem Kernel { get; } = new UpgradeItem(UpdateFileType.KERNEL);
        public UpgradeItem L2Bootloader { get; } = new UpgradeItem(UpdateFileType.BOOTLOADER);
        public UpgradeItem L3Bootloader { get; } = new UpgradeItem(UpdateFileType.L3BOOTLOADER);
        public UpgradeItem RamDownloader { get; } = new UpgradeItem();
        public UpgradeItem PartitionTable { get; } = new UpgradeItem(UpdateFileType.PARTITION_TABLE);
        public UpgradeItem RootFileSystem { get; } = new UpgradeItem(UpdateFileType.ROOT_FILE_SYSTEM);
        public UpgradeItem AppUtilities { get; } = new UpgradeItem(UpdateFileType.APP_UTILITIES);
        public UpgradeItem DataImage { get; } = new UpgradeItem(UpdateFileType.DATA_IMAGE);
        public UpgradeItem ControlHead { get; } = new UpgradeItem(UpdateFileType.CONTROL_HEAD);
        public UpgradeItem PSMarker { get; } = new UpgradeItem(UpdateFileType.Marker);
        public UpgradeItem GlobalMarker { get; } = new UpgradeItem(UpdateFileType.Marker);
        public UpgradeItem FileChangeList { get; } = new UpgradeItem();

        /// <summary>Boot scripts to run (RUNONCE scripts left out).</summary>
        public List<string> ScriptContents { get; } = new List<string>();

        /// <summary>The target PSDT written to a temporary file, when the package carries it.</summary>
        public string PsdtFilePath { get; private set; } = string.Empty;

        public CodeplugPakInfo GetCodeplugPakInfo()
        {
            return codeplugPakInfo;
        }

        /// <summary>
        /// Reads only the sections and their target versions.
        /// </summary>
        public void ParsePartial()
        {
            foreach (var pair in GetSections())
            {
                Fill(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Reads the package and decides, against the radio's versions, what needs flashing.
        /// </summary>
        public void Parse()
        {
            var root = document.DocumentElement;
            ParsePreUpgrade(root["PREUPGRADE"]);
            ParsePartial();

            L2Bootloader.NeedUpdate = L2Bootloader.TargetVersion != null && radioInfo.SourceL2BootloaderVersion != L2Bootloader.TargetVersion;
            L3Bootloader.NeedUpdate = L3Bootloader.TargetVersion != null && radioInfo.SourceL3BootloaderVersion != L3Bootloader.TargetVersion;
            Psdt.NeedUpdate = Psdt.TargetVersion != null && !AreSameVersions(Psdt.TargetVersion, radioInfo.SourcePsdtVersion);
            Kernel.NeedUpdate = Kernel.TargetVersion != null && !AreSameVersions(Kernel.TargetVersion, radioInfo.SourceKernelVersion);
            // A configuration at the radio's version is flashed only when the pre-upgrade asks for it.
            Configuration.NeedUpdate = Configuration.TargetVersion != null
                && (!AreSameVersions(Configuration.TargetVersion, radioInfo.SourceConfigVersion)
                    || (PreUpgrade.NeedUpdate && PreUpgrade.Type == UpdateFileType.CONFIGURATION));
            RamDownloader.NeedUpdate = root["RAMDLOADER"] != null;

            ParseFirmwareFiles(root["FIRMWARE"]);
            ParseDataImageAndControlHead(root["DATA_IMAGE"], root["CONTROL_HEAD"]);

            var bootScript = root["BOOTSCRIPT"];
            if (bootScript != null)
            {
                scriptCompressed = bootScript.GetAttribute("COMPRESS") == "Y";
                ScriptContents.AddRange(bootScript.SelectNodes("FILE").Cast<XmlElement>()
                    .Where(f => f.GetAttribute("TYPE") != "RUNONCE").Select(f => f.InnerText));
            }

            var psdtFile = root["PSDTFILE"];
            if (psdtFile != null)
            {
                PsdtFilePath = Path.GetTempFileName();
                File.WriteAllBytes(PsdtFilePath, Convert.FromBase64String(psdtFile.InnerText));
            }
        }

        /// <summary>
        /// FRU firmware files in order: index file, UT, IS file; they follow the firmware's flags.
        /// </summary>
        public List<UpgradeItem> GetFruFirmwares()
        {
            var types = new[] { UpdateFileType.Mod_IsIndexFile, UpdateFileType.Mod_UT, UpdateFileType.Mod_IsFile };
            return fruFiles.Select((file, i) => new UpgradeItem(types[i])
            {
                UpdateFile = file,
                SourceVersion = radioInfo.SourceFirmwareVersion,
                Compressed = Firmware.Compressed,
                NeedUpdate = Firmware.NeedUpdate,
            }).ToList();
        }

        /// <summary>
        /// Boot scripts in order Sub, Main, Boot, Disp, LP; they are always flashed.
        /// </summary>
        public List<UpgradeItem> GetBootScripts()
        {
            var types = new[] { UpdateFileType.Mod_SchSub, UpdateFileType.Mod_SchMain, UpdateFileType.Mod_SchBoot, UpdateFileType.Mod_SchDisp, UpdateFileType.Mod_SchLP };
            return ScriptContents.Select((script, i) => new UpgradeItem(types[i])
            {
                UpdateFile = script,
                SourceVersion = radioInfo.SourceFirmwareVersion,
                Compressed = scriptCompressed,
                NeedUpdate = true,
            }).ToList();
        }

        private IEnumerable<KeyValuePair<UpgradeItem, XmlElement>> GetSections()
        {
            var root = document.DocumentElement;
            var sections = new Dictionary<UpgradeItem, XmlElement>
            {
                { Firmware, root["FIRMWARE"] },
                { Psdt, root["PSDT"] },
                { Configuration, root["CONFIGURATION"] },
                { Kernel, root["KERNEL"] },
                { L2Bootloader, root["L2_BOOTLOADER"] ?? root["BOOTLOADER"] },
                { L3Bootloader, root["L3_BOOTLOADER"] },
                { RamDownloader, root["RAMDLOADER"] },
                { PartitionTable, root["PARTITION_TABLE"] },
                { RootFileSystem, root["ROOT_FILE_SYSTEM"] },
                { AppUtilities, root["APP_UTILITIES"] },
                { PSMarker, root["PS_MARKER"] },
                { GlobalMarker, root["GLOBAL_MARKER"] },
                { FileChangeList, root["FILE_CHANGE_LIST"] },
            };
            return sections.Where(s => s.Value != null);
        }

        /// <summary>
        /// Version, compression and file id of a section; the file id is the section's text or,
        /// where it lists files, the last file's (the firmware's files are read apart).
        /// </summary>
        private static void Fill(UpgradeItem item, XmlElement section)
        {
            item.TargetVersion = section.GetAttributeNode("VERSION")?.Value;
            item.Compressed = section.GetAttribute("COMPRESS") == "Y";
            if (section.Name == "FIRMWARE")
            {
                return;
            }
            var files = section.SelectNodes("*").Cast<XmlElement>().Where(f => f.HasAttributes || f.Name == "FILE").ToList();
            item.UpdateFile = files.Count == 0 ? section.InnerText.Trim() : files.Last().InnerText.Trim();
        }

        /// <summary>
        /// The first two files are the main and the DSP firmware; a file whose MODE (Digital or
        /// Analog) does not fit the radio's digital option leaves its slot empty. For a Paradise
        /// repeater the third is the DTP firmware (taken only with DTP features) and any further
        /// ones are FRU files.
        /// </summary>
        private void ParseFirmwareFiles(XmlElement firmware)
        {
            if (firmware == null)
            {
                return;
            }
            // Firmware at the radio's version is still flashed when the DSP state disagrees with the digital option.
            Firmware.NeedUpdate = radioInfo.SourceFirmwareVersion != Firmware.TargetVersion || radioInfo.IsDspEnabled != radioInfo.IsDigitalCFSEnabled;
            DspFirmware.TargetVersion = Firmware.TargetVersion;
            DspFirmware.Compressed = Firmware.Compressed;
            DspFirmware.NeedUpdate = Firmware.NeedUpdate;

            var files = firmware.SelectNodes("FILE").Cast<XmlElement>().ToList();
            for (int i = 0; i < files.Count; i++)
            {
                string file = files[i].InnerText.Trim();
                if (i < 2)
                {
                    if (radioInfo.IsParadiseRepeater || IsFileMatchedDevice(files[i].GetAttribute("MODE")))
                    {
                        (i == 0 ? Firmware : DspFirmware).UpdateFile = file;
                    }
                }
                else if (radioInfo.IsParadiseRepeater)
                {
                    if (i == 2)
                    {
                        if (radioInfo.IsDtpFeaturesEnabled)
                        {
                            DtpFirmware.UpdateFile = file;
                            DtpFirmware.Compressed = Firmware.Compressed;
                            DtpFirmware.NeedUpdate = true;
                        }
                    }
                    else if (files[i].GetAttribute("TYPE") != "pa_firmware"
                        || string.Equals(files[i].GetAttribute("BAND"), GetPAFirmwareType(), StringComparison.OrdinalIgnoreCase))
                    {
                        fruFiles.Add(file);
                    }
                }
            }
        }

        private bool IsFileMatchedDevice(string fileMode)
        {
            if (string.Equals(fileMode, "Digital", StringComparison.OrdinalIgnoreCase))
            {
                return radioInfo.IsDigitalCFSEnabled;
            }
            if (string.Equals(fileMode, "Analog", StringComparison.OrdinalIgnoreCase))
            {
                return !radioInfo.IsDigitalCFSEnabled;
            }
            return true;
        }

        /// <summary>
        /// The PA band of a 12-character model number (its fourth character), for the one product
        /// whose PA firmware goes by band; null otherwise, so no typed PA file is taken.
        /// </summary>
        private string GetPAFirmwareType()
        {
            string model = radioInfo.ModelNumber;
            if (radioInfo.DeviceUUID != "AF5DAB63F4FC4926BB9000A6F18AF3DC" || model == null || model.Length != 12)
            {
                return null;
            }
            switch (model[3])
            {
                case 'Q': return "UHF-B1";
                case 'J': return "VHF";
                case 'K': return "300";
                case 'P': return "350";
                default: return null;
            }
        }

        /// <summary>
        /// The data image is always flashed: the FileSystem file of the radio's control head type
        /// (Plain without one). The control head file is flashed only for a display other than plain.
        /// </summary>
        private void ParseDataImageAndControlHead(XmlElement dataImage, XmlElement controlHead)
        {
            string controlHeadType = GetControlHeadType();
            if (dataImage != null)
            {
                DataImage.NeedUpdate = true;
                DataImage.Compressed = dataImage.GetAttribute("COMPRESS") == "Y";
                string type = string.IsNullOrEmpty(controlHeadType) ? "Plain" : controlHeadType;
                DataImage.UpdateFile = dataImage.SelectNodes("FILE").Cast<XmlElement>()
                    .LastOrDefault(f => f.GetAttribute("TYPE") == type && f.GetAttribute("FORMAT") == "FileSystem")?.InnerText.Trim();
            }
            if (controlHead != null && !string.IsNullOrEmpty(controlHeadType))
            {
                ControlHead.NeedUpdate = true;
                ControlHead.Compressed = controlHead.GetAttribute("COMPRESS") == "Y";
                ControlHead.UpdateFile = controlHead.SelectNodes("FILE").Cast<XmlElement>()
                    .LastOrDefault(f => f.GetAttribute("TYPE") == controlHeadType)?.InnerText.Trim();
            }
        }

        /// <summary>
        /// The display type of a subscriber's model, empty for a plain display or another family; a
        /// subscriber model with no known display is not supported.
        /// </summary>
        private string GetControlHeadType()
        {
            if (!radioInfo.IsGemstoneSubsriber || string.IsNullOrEmpty(radioInfo.ModelNumber))
            {
                return string.Empty;
            }
            string displayType = ModelDisplayType.GetDisplayType(radioInfo.ModelNumber);
            if (string.IsNullOrEmpty(displayType))
            {
                throw new LegacyCommonException(CommonErrorCode.CMN_LT_MODEL_NOT_SUPPORT);
            }
            return displayType == "Plain" ? string.Empty : displayType;
        }

        /// <summary>
        /// The pre-upgrade needs a package of template version 11 or above. It flashes the
        /// configuration when its file is for the radio's codeplug (first four digits) and the
        /// radio's configuration differs.
        /// </summary>
        private void ParsePreUpgrade(XmlElement preUpgrade)
        {
            if (preUpgrade == null)
            {
                return;
            }
            var flashPack = document.DocumentElement.Name == "FLASH_PACK" ? document.DocumentElement : document.DocumentElement["FLASH_PACK"];
            string templateVersion = flashPack?.GetAttribute("TEMPLATEVERSION");
            if (string.IsNullOrEmpty(templateVersion) || double.Parse(templateVersion, CultureInfo.InvariantCulture) < 11)
            {
                throw new LegacyCommonException(CommonErrorCode.TemplateFileIrregular);
            }
            PreUpgrade.Compressed = preUpgrade.GetAttribute("COMPRESS") == "Y";
            foreach (XmlElement file in preUpgrade.SelectNodes("FILE"))
            {
                if (!file.HasAttributes)
                {
                    continue;
                }
                if (string.Equals(file.GetAttribute("PARTITION"), "CONFIGURATION", StringComparison.OrdinalIgnoreCase)
                    && radioInfo.SourceCodeplugVersion.Replace(".", string.Empty).Substring(0, 4) == file.GetAttribute("CPVERSION"))
                {
                    if (AreSameVersions(radioInfo.SourceConfigVersion, file.GetAttribute("VERSION")))
                    {
                        continue;
                    }
                    PreUpgrade.Type = UpdateFileType.CONFIGURATION;
                    PreUpgrade.NeedUpdate = true;
                }
                PreUpgrade.UpdateFile = file.InnerText.Trim();
            }
        }

        /// <summary>
        /// Versions compared without dots and case; an unknown version never matches.
        /// </summary>
        private static bool AreSameVersions(string version1, string version2)
        {
            if (string.IsNullOrEmpty(version1) || string.IsNullOrEmpty(version2))
            {
                return false;
            }
            return version1.Replace(".", string.Empty).Equals(version2.Replace(".", string.Empty), StringComparison.OrdinalIgnoreCase);
        }
    }
}
