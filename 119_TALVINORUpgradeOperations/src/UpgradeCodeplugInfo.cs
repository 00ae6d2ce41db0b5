using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Pritatro.Common.Extensions;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using static Pritatro.Common.Communication.Pba.RadioImage;

namespace TALVINOR.Upgrade.Operations
{
    /// <summary>
    /// The codeplug update information of an RM file (the decrypted update info XML): target
    /// codeplug version, partitions, structure files, field moves and ISH component. Its sections are
    /// those the upgrade packages carry: CODEPLUG (VERSION, COMPRESS, ENCODING; one child per
    /// partition with a PARTITION attribute and the partition data as text), STRUCTURE_FILE (one
    /// child per codeplug VERSION), FIELDMOVE_FILE and ISH_COMP.
    /// </summary>
    internal class UpgradeCodeplugInfo
    {
        private readonly string uccPath;
        private readonly UpgradeRadioInfo radioInfo;
        private int ishComponent;

        public UpgradeCodeplugInfo(string uccPath, UpgradeRadioInfo radioInfo, ProductFamily family, List<UpdateFileType> resetPartitions, UpgradeMode upgradeMode)
        {
            this.uccPath = uccPath;
            this.radioInfo = radioInfo;
            Family = family;
            ResetPartitions = resetPartitions;
            UpgradeModeVal = upgradeMode;
        }

        public ProductFamily Family { get; }

        public UpgradeMode UpgradeModeVal { get; }

        /// <summary>Partitions the mode resets instead of preserving from the radio.</summary>
        public List<UpdateFileType> ResetPartitions { get; }

        /// <summary>Codeplug partitions of the package by update file type.</summary>
        public Dictionary<UpdateFileType, UpgradeItem> Partitions { get; } = new Dictionary<UpdateFileType, UpgradeItem>();

        public UpdateStructureFile StructFile { get; } = new UpdateStructureFile();

        public UpgradeItem FieldMove { get; } = new UpgradeItem();

        public string TargetCodeplugVersion { get; private set; }

        /// <summary>
        /// The ISH version of the package's ISH component: 30 is 3, 23 and 20 are 2, 10 is 1; any
        /// other value is the version itself.
        /// </summary>
        public int IshVersion
        {
            get
            {
                switch (ishComponent)
                {
                    case 30: return 3;
                    case 23:
                    case 20: return 2;
                    case 10: return 1;
                    default: return ishComponent;
                }
            }
        }

        public bool PartitionHasData(UpdateFileType fileType)
        {
            return Partitions.TryGetValue(fileType, out UpgradeItem item) && item.HasData;
        }

        public bool PartitionHasFile(UpdateFileType fileType)
        {
            return Partitions.TryGetValue(fileType, out UpgradeItem item) && item.HasFile;
        }

        public void Parse()
        {
            var document = new XmlDocument { XmlResolver = null };
            document.Load(uccPath);
            string sourceVersion = radioInfo?.SourceCodeplugVersion;

            var codeplug = document.DocumentElement["CODEPLUG"];
            if (codeplug != null)
            {
                TargetCodeplugVersion = codeplug.GetAttribute("VERSION");
                bool compressed = codeplug.GetAttribute("COMPRESS") == "Y";
                string encoding = codeplug.GetAttribute("ENCODING");
                // An unknown radio codeplug version (blank radio) always updates.
                bool needUpdate = string.IsNullOrEmpty(sourceVersion) || TargetCodeplugVersion != sourceVersion;
                var mapping = new PartitionMappingFactory().Build(Family, UpgradeModeVal);
                foreach (XmlElement partition in codeplug.SelectNodes("*[@PARTITION]"))
                {
                    string name = partition.GetAttribute("PARTITION");
                    // A partition the family's mapping does not name goes by its own type name; other names are ignored.
                    if (!mapping.TryGetValue(name, out UpdateFileType fileType) && !Enum.TryParse(name, out fileType))
                    {
                        continue;
                    }
                    Partitions[fileType] = new UpgradeItem(fileType)
                    {
                        UpdateFile = name,
                        UpdateData = UpgradePackageExtentions.ConvertTextByEncoding(partition.InnerText, encoding),
                        Compressed = compressed,
                        NeedUpdate = needUpdate,
                        SourceVersion = sourceVersion,
                        TargetVersion = TargetCodeplugVersion,
                        ProductUUID = radioInfo?.DeviceUUID,
                        StructureFile = StructFile,
                        PreserveFlag = ResetPartitions.Contains(fileType) ? UpgradeItem.PreserveType.Reset : UpgradeItem.PreserveType.Preserve,
                    };
                }
            }

            var structure = document.DocumentElement["STRUCTURE_FILE"];
            if (structure != null)
            {
                StructFile.Compressed = structure.GetAttribute("COMPRESS") == "Y";
                string encoding = structure.GetAttribute("ENCODING");
                bool sameVersion = string.IsNullOrEmpty(sourceVersion) || sourceVersion == TargetCodeplugVersion;
                foreach (XmlElement file in structure.SelectNodes("*[@VERSION]"))
                {
                    if (string.IsNullOrEmpty(file.InnerText))
                    {
                        continue;
                    }
                    string version = file.GetAttribute("VERSION");
                    byte[] data = UpgradePackageExtentions.ConvertTextByEncoding(file.InnerText, encoding);
                    // With no version change one structure file serves as source and target.
                    if (version == sourceVersion || (sameVersion && version == TargetCodeplugVersion))
                    {
                        StructFile.SourceStructureFile = data;
                    }
                    if (version == TargetCodeplugVersion || (sameVersion && version == sourceVersion))
                    {
                        StructFile.TargetStructureFile = data;
                    }
                }
            }

            var fieldMove = document.DocumentElement["FIELDMOVE_FILE"];
            if (fieldMove != null)
            {
                FieldMove.NeedUpdate = true;
                FieldMove.Compressed = fieldMove.GetAttribute("COMPRESS") == "Y";
                FieldMove.UpdateData = UpgradePackageExtentions.ConvertTextByEncoding(fieldMove.InnerText, fieldMove.GetAttribute("ENCODING"));
            }

            var ishComp = document.DocumentElement["ISH_COMP"];
            ishComponent = ishComp == null ? 0 : Convert.ToInt32(ishComp.InnerText.Trim(), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The codeplug package's description (the pak info XML kept with the package): its UUID,
    /// model and the PAK file data. FILE_DATA is the element of the PAK file data; no package
    /// shows it, so that plain name is used.
    /// </summary>
    internal class CodeplugPakInfo
    {
        private readonly XmlDocument document = new XmlDocument { XmlResolver = null };
        private readonly UpgradeRadioInfo radioInfo;

        public CodeplugPakInfo(string packageDescription, UpgradeRadioInfo radioInfo = null)
        {
            document.LoadXml(packageDescription);
            this.radioInfo = radioInfo;
        }

        public bool HasPAKFileData { get; private set; }

        /// <summary>
        /// The package's UUID, upper case and without dashes; empty when it has none.
        /// </summary>
        public string GetUUID()
        {
            var uuid = document.DocumentElement["UUID"];
            return uuid == null ? string.Empty : uuid.InnerText.Trim().Replace("-", string.Empty).ToUpperInvariant();
        }

        /// <summary>
        /// The package must be for the radio's model (ignoring case) when the radio is known.
        /// </summary>
        public void Parse()
        {
            var model = document.DocumentElement["MODEL"];
            if (model != null && !string.IsNullOrEmpty(radioInfo?.ModelNumber)
                && !string.Equals(model.InnerText.Trim(), radioInfo.ModelNumber, StringComparison.OrdinalIgnoreCase))
            {
                throw new LegacyCommonException(CommonErrorCode.TemplateFileIrregular);
            }

            var fileData = document.DocumentElement["FILE_DATA"];
            HasPAKFileData = fileData != null && !string.IsNullOrWhiteSpace(fileData.InnerText);
        }
    }
}
