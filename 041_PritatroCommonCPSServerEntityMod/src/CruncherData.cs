/*
 * Carries the inputs and results of one job in a single contract: version map, radio, codeplugs,
 * template, configuration, raw file bytes, package lists with their contents keyed by package,
 * tasks, and an error code and message. Most members are public fields, and a few flags are
 * properties. Restore mode is not stored. It is derived from whether a restore target file is
 * present.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonLib;
using Newtonsoft.Json;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class CruncherData
    {
        /// <summary>
        /// Maps each product family to a list of versions.
        /// </summary>
        [DataMember]
        public Dictionary<ProductFamily, IList<System.Version>> ProductVersionMap;
        [DataMember]
        public InternalUpgradeData InternalUpData;
        [DataMember]
        public Radio Radio;
        [DataMember]
        public Codeplug Codeplug;
        [DataMember]
        public Template Template;
        [DataMember]
        public Codeplug LastCodeplug;

        /// <summary>
        /// Nullable, so null means no error code was recorded, which differs from a code of zero.
        /// </summary>
        [DataMember]
        public int? ErrorCode;
        [DataMember]
        public string ErrorMessage;
        [DataMember]
        public byte[] arvFile;
        [DataMember]
        public byte[] pbaFile;
        [DataMember]
        public byte[] ctFile;
        [DataMember]
        public byte[] LicenseFile;
        [DataMember]
        public Configuration Configuration;
        [DataMember]
        public Package[] VAPackages;
        [DataMember]
        public Package[] TTSVAPackages;
        [DataMember]
        public Package[] TTSPackages;
        [DataMember]
        public List<Task> Tasks;
        [DataMember]
        public string FeaturesExchangeData;
        [DataMember]
        public JPWriteJobUpdateData WriteJobUpdateData;
        /// <summary>
        /// Keyed by Package instances, so a lookup finds an entry only when Package's equality
        /// matches the key used to store it.
        /// </summary>
        [DataMember]
        public Dictionary<Package, byte[]> VAPackagesContent;
        [DataMember]
        public Dictionary<Package, byte[]> TTSVAPackagesContent;
        [DataMember]
        public byte[] RestoreTargetPbaFile;

        [DataMember]
        public Package[] CACertificatePackages;

        [DataMember]
        public Dictionary<Package, byte[]> CACertificatesPackagesContent;

        /// <summary>
        /// The assignments match the default values of these fields. DataContractSerializer does
        /// not call this constructor during deserialization, so deserialized instances rely on the
        /// message contents instead.
        /// </summary>
        public CruncherData()
        {
            this.arvFile = null;
            this.pbaFile = null;
            this.ctFile = null;
            this.LicenseFile = null;
            this.InternalUpData = null;
            this.IsMigrationJob = false;
            IsSROJob = false;
        }
        /// <summary>
        /// Not a DataMember, and JsonIgnore also keeps it out of Newtonsoft output. The value is
        /// recomputed on each read, so an empty array counts as a restore and null does not.
        /// </summary>
        [JsonIgnore]
        public Boolean IsRestoreJob { get { return RestoreTargetPbaFile != null;} }

        [DataMember] public string PCRKeysIdAndValue_ForRestore {get; set;}
        [DataMember] public Boolean IsMigrationJob { get; set; }
        [DataMember] public Boolean IsSROJob { get; set; }
        [DataMember] public byte[] ProvTables { get; set; }
        [DataMember] public PackageCheckResult TemplateLinkedPackageStatus { get; set; }
        [DataMember] public Package[] SensorPackages { get; set; }
        [DataMember] public Dictionary<Package, byte[]> SensorPackagesContent { get; set; }
    }
}
