/*
 * Describes one upgradeable component of a radio image: its source and target versions, whether it
 * needs updating, up to three file paths or a byte payload, source and target structure-file
 * bytes, and how existing settings are preserved. The Has* properties let callers tell whether a
 * file or payload is present without checking for null first.
 */
using static Pritatro.Common.Communication.Pba.RadioImage;
using System;

namespace TALVINOR.Upgrade.Operations
{
    #region Entities

    internal class UpgradeItem
    {
        public UpgradeItem()
        {
            NeedUpdate = false;
            Compressed = false;
            SourceVersion = null;
            TargetVersion = null;
            UpdateFile = null;
            UpdateFile2 = null;
            UpdateFile3 = null;
            // A fresh UpdateStructureFile is created here, so StructureFile.HasSourceData and
            // HasTargetData can be called without a null check.
            StructureFile = new UpdateStructureFile();
            PreserveFlag = PreserveType.Preserve;
        }

        /// <summary>
        /// The parameterless constructor leaves Type at its enum default; this overload sets it
        /// after all the other defaults are in place.
        /// </summary>
        public UpgradeItem(UpdateFileType itemType)
            : this()
        {
            Type = itemType;
        }

        /// <summary>
        /// Only UpdateFile is checked; an item that has only UpdateFile2 or UpdateFile3 set still
        /// reports false.
        /// </summary>
        public bool HasFile
        {
            get { return !String.IsNullOrEmpty(UpdateFile); }
        }

        public bool HasData
        {
            get { return ((UpdateData != null) && (UpdateData.Length > 0)); }
        }

        public UpdateFileType Type { get; set; }

        public string ProductUUID { get; set; }

        /// <summary>
        /// Two fixed UUID values map to SPIRIT and PhoenixMNFamily. Every other ProductUUID,
        /// including null, gives NonSpirit.
        /// </summary>
        public IshUpgradeUtility.PcrCpFileType CpFileType
        {
            get
            {
                if (ProductUUID == "AF5DAB63F4FC4926BB9000A6F18AF3DC")
                {
                    return IshUpgradeUtility.PcrCpFileType.SPIRIT;
                }
                else if (ProductUUID == "D105ADD323864E539B513A65076458D3")
                {
                    return IshUpgradeUtility.PcrCpFileType.PhoenixMNFamily;
                }
                
                return IshUpgradeUtility.PcrCpFileType.NonSpirit;
            }
        }

        public string TargetVersion { get; set; }
        public string SourceVersion { get; set; }

        public bool NeedUpdate { get; set; }

        public bool Compressed { get; set; }

        public string UpdateFile { get; set; }
        public string UpdateFile2 { get; set; }
        public string UpdateFile3 { get; set; }
        public byte[] UpdateData { get; set; }

        public UpdateStructureFile StructureFile { get; set; }

        public PreserveType PreserveFlag { get; set; }

        /// <summary>
        /// These values are set explicitly, so their integer values stay stable if the members are
        /// reordered.
        /// </summary>
        internal enum PreserveType
        {
            Preserve = 0,
            Reset = 1,
            ResetSecurityWithPreserveFields = 2
        }

    }

    internal class UpdateStructureFile
    {
        public byte[] SourceStructureFile { get; set; }
        public byte[] TargetStructureFile { get; set; }
        public bool Compressed { get; set; }
        public bool HasSourceData
        {
            get { return ((SourceStructureFile != null)&& (SourceStructureFile.Length > 0)); }
        }
        public bool HasTargetData
        {
            get { return ((TargetStructureFile != null) && (TargetStructureFile.Length > 0)); }
        }
    }

    #endregion

}
