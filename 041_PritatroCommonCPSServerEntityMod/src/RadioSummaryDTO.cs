/*
 * Defines the radio summary rows sent to clients: a base class of shared columns and three product
 * subclasses that add their own. Nothing here computes a value; each property is a plain data
 * member, and most carry a SummaryFieldMapper naming a field and then the entity that holds it, so
 * one field name can come from several entities (Timestamp from Template, Codeplug and
 * ReadWriteJob). Properties with no mapper are not tied to an entity column. Because every class
 * is a reference-preserving data contract, a summary that appears twice in one graph is written
 * once and read back as one object.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Client-side twin of RadioSummary: the same summary columns, each marked with the entity
    /// field it is filled from (SummaryFieldMapper, read by RadioSummaryConverter). The KnownType
    /// list lets a list of RadioSummaryDTO carry the product-specific summaries.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(APXRadioSummaryDTO))]
    [KnownType(typeof(MatrixRadioSummaryDTO))]
    [KnownType(typeof(TELTERARadioSummaryDTO))]
    [KnownType(typeof(CommonRadioSummaryDTO))]
    public class RadioSummaryDTO : CloneableObj, IEntityDTO
    {
        /// <summary>
        /// Uuid and Timestamp carry no mapper, unlike the columns below, so they are not filled
        /// from a named entity field and must be set apart from the mapping.
        /// </summary>
        [DataMember]
        public Guid Uuid { get; set; }

        /// <summary>
        /// Kept as raw bytes and compared by no code here; ValidatedField carries its timestamp in
        /// the same byte[] form.
        /// </summary>
        [DataMember]
        public byte[] Timestamp { get; set; }

        /// <summary>
        /// The mapper gives the field name first and the entity second; DeviceID, SerialNumber and
        /// ModelNumber all read the Radio entity.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("DeviceID", "Radio")]
        public string DeviceID { get; set; }

        [DataMember]
        [SummaryFieldMapper("SerialNumber", "Radio")]
        public string SerialNumber { get; set; }

        [DataMember]
        [SummaryFieldMapper("ModelNumber", "Radio")]
        public string ModelNumber { get; set; }

        /// <summary>
        /// A plain bool, unlike the nullable flags below, so an unset value is false and cannot be
        /// told apart from a real false.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("PasswordPerDevice", "Codeplug")]
        public bool PasswordPerDevice { get; set; }

        [DataMember]
        [SummaryFieldMapper("RadioAlias", "Codeplug")]
        public string RadioAlias { get; set; }

        /// <summary>
        /// The template link is read from the codeplug, but the template's name and timestamp from
        /// the Template entity itself; the configuration pair below splits the same way.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("TemplateUuid", "Codeplug")]
        public Guid? TemplateUuid { get; set; }

        /// <summary>
        /// The property name (TemplateName) differs from the mapped field (Name), so the link to
        /// the column is found through the attribute, not by matching names.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("Name", "Template")]
        public string TemplateName { get; set; }

        [DataMember]
        [SummaryFieldMapper("ConfigurationUuid", "Codeplug")]
        public Guid? ConfigurationUuid { get; set; }

        [DataMember]
        [SummaryFieldMapper("Name", "Configuration")]
        public string ConfigurationName { get; set; }

        /// <summary>
        /// Opaque bytes; nothing in this class reads or checks them.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("ConfigurationOptionsList", "Codeplug")]
        public byte[] ConfigurationOptionsList { get; set; }

        [DataMember]
        [SummaryFieldMapper("Timestamp", "Template")]
        public byte[] TemplateTimestamp { get; set; }

        [DataMember]
        [SummaryFieldMapper("CodeplugVersion", "Codeplug")]
        public string CodeplugVersion { get; set; }

        [DataMember]
        [SummaryFieldMapper("FirmwareVersion", "Codeplug")]
        public string FirmwareVersion { get; set; }

        [DataMember]
        [SummaryFieldMapper("BBFBundleVersion", "Codeplug")]
        public string BBFBundleVersion { get; set; }

        /// <summary>
        /// The working codeplug uuid is read from Radio, while its timestamp below reads the
        /// Codeplug entity, the entity most other codeplug columns use.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("WorkingCodeplugUuid", "Radio")]
        public Guid? WorkingCodeplugUuid { get; set; }

        [DataMember]
        [SummaryFieldMapper("Timestamp", "Codeplug")]
        public byte[] WorkingCodeplugTimestamp { get; set; }

        [DataMember]
        [SummaryFieldMapper("RadioStatus", "Radio")]
        public int? RadioStatus { get; set; }

        /// <summary>
        /// The last job is spread over two entities: name, timestamp and type read ReadWriteJob,
        /// while status and cruncher status read Job.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("LastJobUuid", "Radio")]
        public Guid? LastJobUuid { get; set; }

        [DataMember]
        [SummaryFieldMapper("JobName", "ReadWriteJob")]
        public string LastJobName { get; set; }

        [DataMember]
        [SummaryFieldMapper("Timestamp", "ReadWriteJob")]
        public byte[] LastJobTimestamp { get; set; }

        /// <summary>
        /// The property shares its name with its enum type; being nullable, a missing status is
        /// sent as null rather than as the enum's zero member.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("JobStatus", "Job")]
        public JobStatus? JobStatus { get; set; }

        [DataMember]
        [SummaryFieldMapper("JobType", "ReadWriteJob")]
        public JobType? JobType { get; set; }

        [DataMember]
        [SummaryFieldMapper("CruncherStatus", "Job")]
        public CruncherStatus? CruncherStatus { get; set; }

        /// <summary>
        /// Held as a number, not as the ProductFamily enum, so this class lets any int through.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("ProductFamily", "Radio")]
        public int? ProductFamily { get; set; }

        [DataMember]
        [SummaryFieldMapper("ChangeIndicator", "Codeplug")]
        public int? ChangeIndicator { get; set; }

        [DataMember]
        [SummaryFieldMapper("Comments", "Radio")]
        public string Comments { get; set; }

        /// <summary>
        /// With TemplateName and ConfigurationName this makes three columns mapped from a field
        /// called Name, told apart only by the entity argument.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("Name", "Group")]
        public string GroupName { get; set; }

        [DataMember]
        [SummaryFieldMapper("GroupUuid", "Radio")]
        public Guid? GroupUuid { get; set; }

        [DataMember]
        [SummaryFieldMapper("UpgradeAbility", "Codeplug")]
        public bool? UpgradeAbility { get; set; }

        [DataMember]
        [SummaryFieldMapper("CFS", "Codeplug")]
        public string CFS { get; set; }

        /// <summary>
        /// IsHasPba and the sync values below have no mapper, so no entity column fills them and
        /// they stay null unless set some other way.
        /// </summary>
        [DataMember]
        public bool? IsHasPba { get; set; }

        /// <summary>
        /// The mapped stamp is the codeplug's ConfigurationVersionStamp;
        /// CurrentConfigurationVersionStamp beside it is unmapped, so the two are held and set
        /// separately.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("ConfigurationVersionStamp", "Codeplug")]
        public long? OriginalConfigurationVersionStamp { get; set; }

        [DataMember]
        public long? CurrentConfigurationVersionStamp { get; set; }

        [DataMember]
        public bool? IsOutOfSync { get; set; }

        [DataMember]
        public int? SyncErrorCode { get; set; }

        /// <summary>
        /// Not nullable, so an unset work mode arrives as the enum's zero member, not null.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("WorkMode", "Radio")]
        public WorkMode WorkMode { get; set; }

        /// <summary>
        /// The alias reads its own IPProgramSystem entity, the uuid below reads Radio, and
        /// IPProgramSystemType between them has no mapper.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("Alias", "IPProgramSystem")]
        public string IPProgramSystemAlias { get; set; }

        [DataMember]
        public IPProgramSystemType? IPProgramSystemType { get; set; }

        [DataMember]
        [SummaryFieldMapper("IPProgramSystemUuid", "Radio")]
        public Guid? IPProgramSystemUuid { get; set; }

        [DataMember]
        [SummaryFieldMapper("ProvisioningUuid", "Codeplug")]
        public Guid? ProvisioningUuid { get; set; }

        [DataMember]
        [SummaryFieldMapper("ProvisioningName", "Codeplug")]
        public string ProvisioningName { get; set; }

        /// <summary>
        /// The only column read from RadioActivityStatus; nullable, so a missing time is sent as
        /// null rather than DateTime.MinValue.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("LastContactTime", "RadioActivityStatus")]
        public DateTime? LastContactTime { get; set; }
    }

    /// <summary>
    /// Adds the Matrix columns; most read MatrixCodeplug or MatrixRadio, but CodeplugPassword reads
    /// the shared Codeplug entity and RegionName reads Radio.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class MatrixRadioSummaryDTO : RadioSummaryDTO
    {
        /// <summary>
        /// RadioId and CAI are nullable ints, so an unset id is null, not 0.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("RadioId", "MatrixCodeplug")]
        public int? RadioId { get; set; }

        [DataMember]
        [SummaryFieldMapper("CAI", "MatrixCodeplug")]
        public int? CAI { get; set; }

        [DataMember]
        [SummaryFieldMapper("FiveToneId", "MatrixCodeplug")]
        public string FiveToneId { get; set; }

        /// <summary>
        /// A non-nullable enum, so an unset policy arrives as its zero member.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("PasswordPolicy", "MatrixCodeplug")]
        public PCRPasswordPolicy PasswordPolicy { get; set; }

        [DataMember]
        [SummaryFieldMapper("CodeplugPassword", "Codeplug")]
        public string CodeplugPassword { get; set; }

        /// <summary>
        /// MaxAttempts is read from MatrixCodeplug but PasswordRemainAttempts from MatrixRadio, so
        /// the pair comes from two different entities.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("MaxAttempts", "MatrixCodeplug")]
        public int? MaxAttempts { get; set; }

        [DataMember]
        [SummaryFieldMapper("PasswordRemainAttempts", "MatrixRadio")]
        public int? PasswordRemainAttempts { get; set; }

        /// <summary>
        /// Addresses are plain text and this class checks no format; SubscriberPort is a nullable
        /// int while MasterUDPPort below is kept as a string.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("SubscriberIP", "MatrixCodeplug")]
        public string SubscriberIP { get; set; }

        [DataMember]
        [SummaryFieldMapper("SubscriberPort", "MatrixCodeplug")]
        public int? SubscriberPort { get; set; }

        [DataMember]
        [SummaryFieldMapper("AccessoryIP", "MatrixCodeplug")]
        public string AccessoryIP { get; set; }

        [DataMember]
        [SummaryFieldMapper("WAVEUSERID", "MatrixCodeplug")]
        public string WAVEUSERID { get; set; }

        [DataMember]
        [SummaryFieldMapper("WAVEACTIVATIONCODE", "MatrixCodeplug")]
        public string WAVEACTIVATIONCODE { get; set; }

        [DataMember]
        [SummaryFieldMapper("WAVEUSERPASSWORD", "MatrixCodeplug")]
        public string WAVEUSERPASSWORD { get; set; }

        /// <summary>
        /// BluetoothEnable and SubscriberIP also appear on APXRadioSummaryDTO, mapped from
        /// APXCodeplug; the two classes are siblings, so each keeps its own property and neither
        /// hides the other.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("BluetoothEnable", "MatrixCodeplug")]
        public bool? BluetoothEnable { get; set; }

        [DataMember]
        [SummaryFieldMapper("RadioIdCAIEanble", "MatrixCodeplug")]
        public bool? RadioIdCAIEanble { get; set; }

        [DataMember]
        [SummaryFieldMapper("SecondaryPackageVersion", "MatrixCodeplug")]
        public string SecondaryPackageVersion { get; set; }

        [DataMember]
        [SummaryFieldMapper("LinkType", "MatrixCodeplug")]
        public LinkType? LinkType { get; set; }

        [DataMember]
        [SummaryFieldMapper("MasterIP", "MatrixCodeplug")]
        public string MasterIP { get; set; }

        [DataMember]
        [SummaryFieldMapper("MasterUDPPort", "MatrixCodeplug")]
        public string MasterUDPPort { get; set; }

        /// <summary>
        /// A string read from MatrixCodeplug; nothing in this class converts or checks it.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("AuthenticationKey", "MatrixCodeplug")]
        public string AuthenticationKey { get; set; }

        [DataMember]
        [SummaryFieldMapper("RegionName", "Radio")]
        public RegionName? RegionName { get; set; }

        [DataMember]
        [SummaryFieldMapper("LanguageSetting", "MatrixCodeplug")]
        public string LanguageSetting { get; set; }

        [DataMember]
        [SummaryFieldMapper("VASetting", "MatrixCodeplug")]
        public string VASetting { get; set; }

        [DataMember]
        [SummaryFieldMapper("PhysicalSerialNumber", "MatrixRadio")]
        public string PhysicalSerialNumber { get; set; }

        [DataMember]
        [SummaryFieldMapper("FirmwareType", "MatrixCodeplug")]
        public string FirmwareType { get; set; }

        [DataMember]
        [SummaryFieldMapper("TanapaNo", "MatrixRadio")]
        public string TanapaNo { get; set; }

        [DataMember]
        [SummaryFieldMapper("CFSHardwareID", "MatrixRadio")]
        public string CFSHardwareID { get; set; }

        /// <summary>
        /// This count and Provisioned below are not nullable, so unset they read 0 and false.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("PCRDeviceCertificatesCount", "MatrixCodeplug")]
        public int PCRDeviceCertificatesCount { get; set; }

        [DataMember]
        [SummaryFieldMapper("Provisioned", "MatrixRadio")]
        public bool Provisioned { get; set; }

        [DataMember]
        [SummaryFieldMapper("BpEsn", "MatrixRadio")]
        public string BpEsn { get; set; }

        [DataMember]
        [SummaryFieldMapper("CallerAlias", "MatrixCodeplug")]
        public string CallerAlias { get; set; }

        /// <summary>
        /// A nullable byte copied as read from MatrixRadio.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("WDate", "MatrixRadio")]
        public byte? WDate { get; set; }

        [DataMember]
        [SummaryFieldMapper("RadioPrimaryMDCID", "MatrixCodeplug")]
        public string RadioPrimaryMDCID { get; set; }
    }

    /// <summary>
    /// Adds the APX columns; nearly all read APXCodeplug, while APXRadioType, ForeignIP and
    /// MaceSecureHardwareType read APXRadio and GroupDataJobId reads ReadWriteJob.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class APXRadioSummaryDTO : RadioSummaryDTO
    {
        [DataMember]
        [SummaryFieldMapper("APXRadioType", "APXRadio")]
        public APXRadioType? APXRadioType { get; set; }

        [DataMember]
        [SummaryFieldMapper("ForeignIP", "APXRadio")]
        public string ForeignIP { get; set; }

        [DataMember]
        [SummaryFieldMapper("AskRequired", "APXCodeplug")]
        public bool? AskRequired { get; set; }

        /// <summary>
        /// Carried as opaque bytes and not decoded here.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("AstroPurchasedFlashCode", "APXCodeplug")]
        public byte[] AstroPurchasedFlashCode { get; set; }

        /// <summary>
        /// PeerIP and PeerIP_A41818, like SubscriberIP and SubscriberIP_A41819, are separate
        /// columns, each mapped to a field of the same name.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("PeerIP", "APXCodeplug")]
        public string PeerIP { get; set; }

        [DataMember]
        [SummaryFieldMapper("PeerIP_A41818", "APXCodeplug")]
        public string PeerIP_A41818 { get; set; }

        [DataMember]
        [SummaryFieldMapper("SubscriberIP", "APXCodeplug")]
        public string SubscriberIP { get; set; }

        [DataMember]
        [SummaryFieldMapper("SubscriberIP_A41819", "APXCodeplug")]
        public string SubscriberIP_A41819 { get; set; }

        [DataMember]
        [SummaryFieldMapper("BluetoothDUNPeerIP", "APXCodeplug")]
        public string BluetoothDUNPeerIP { get; set; }

        [DataMember]
        [SummaryFieldMapper("BluetoothDUNSubscriberIP", "APXCodeplug")]
        public string BluetoothDUNSubscriberIP { get; set; }

        [DataMember]
        [SummaryFieldMapper("BluetoothFriendlyName", "APXCodeplug")]
        public string BluetoothFriendlyName { get; set; }

        [DataMember]
        [SummaryFieldMapper("BluetoothEnable", "APXCodeplug")]
        public bool? BluetoothEnable { get; set; }

        [DataMember]
        [SummaryFieldMapper("BluetoothDunPeerIpAssignmentType", "APXCodeplug")]
        public int? BluetoothDunPeerIpAssignmentType { get; set; }

        [DataMember]
        [SummaryFieldMapper("BluetoothPANNetworkBaseAddress", "APXCodeplug")]
        public string BluetoothPANNetworkBaseAddress { get; set; }

        [DataMember]
        [SummaryFieldMapper("OtarID", "APXCodeplug")]
        public int? OtarID { get; set; }

        [DataMember]
        [SummaryFieldMapper("OtarEnable", "APXCodeplug")]
        public bool? OtarEnable { get; set; }

        [DataMember]
        [SummaryFieldMapper("AstroOtarEnable", "APXCodeplug")]
        public bool? AstroOtarEnable { get; set; }

        [DataMember]
        [SummaryFieldMapper("UserName", "APXCodeplug")]
        public string UserName { get; set; }

        [DataMember]
        [SummaryFieldMapper("UserNameDisplayTextSize", "APXCodeplug")]
        public int? UserNameDisplayTextSize { get; set; }

        [DataMember]
        [SummaryFieldMapper("UserPIN", "APXCodeplug")]
        public string UserPIN { get; set; }

        [DataMember]
        [SummaryFieldMapper("UserLoginUnitID", "APXCodeplug")]
        public string UserLoginUnitID { get; set; }

        [DataMember]
        [SummaryFieldMapper("UserLoginUnitIDEnable", "APXCodeplug")]
        public bool? UserLoginUnitIDEnable { get; set; }

        [DataMember]
        [SummaryFieldMapper("UserLoginUnitIDTextSize", "APXCodeplug")]
        public int? UserLoginUnitIDTextSize { get; set; }

        [DataMember]
        [SummaryFieldMapper("RadioAliasEnable", "APXCodeplug")]
        public bool? RadioAliasEnable { get; set; }

        /// <summary>
        /// SecureOperation, OwnerAdvKeyType and ArsMode are plain nullable ints, not enums, so no
        /// range is checked here.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("SecureOperation", "APXCodeplug")]
        public int? SecureOperation { get; set; }

        [DataMember]
        [SummaryFieldMapper("AESEnable", "APXCodeplug")]
        public bool? AESEnable { get; set; }

        [DataMember]
        [SummaryFieldMapper("AutomaticRegistrationServerAddress", "APXCodeplug")]
        public string AutomaticRegistrationServerAddress { get; set; }

        [DataMember]
        [SummaryFieldMapper("OwnerAdvKeyType", "APXCodeplug")]
        public int? OwnerAdvKeyType { get; set; }

        [DataMember]
        [SummaryFieldMapper("HomeSystemId", "APXCodeplug")]
        public int? HomeSystemId { get; set; }

        [DataMember]
        [SummaryFieldMapper("OwnerWacnId", "APXCodeplug")]
        public int? OwnerWacnId { get; set; }

        [DataMember]
        [SummaryFieldMapper("DisableWriteProtect", "APXCodeplug")]
        public bool? DisableWriteProtect { get; set; }

        [DataMember]
        [SummaryFieldMapper("LocationEnable", "APXCodeplug")]
        public bool? LocationEnable { get; set; }

        [DataMember]
        [SummaryFieldMapper("LocationServerIPAddress", "APXCodeplug")]
        public string LocationServerIPAddress { get; set; }

        [DataMember]
        [SummaryFieldMapper("P25LocationReporting", "APXCodeplug")]
        public bool? P25LocationReporting { get; set; }

        [DataMember]
        [SummaryFieldMapper("ArsMode", "APXCodeplug")]
        public int? ArsMode { get; set; }

        [DataMember]
        [SummaryFieldMapper("DirectLocationRegistration", "APXCodeplug")]
        public bool? DirectLocationRegistration { get; set; }

        /// <summary>
        /// The only APX column read from ReadWriteJob rather than from an APX entity.
        /// </summary>
        [DataMember]
        [SummaryFieldMapper("GroupDataJobId", "ReadWriteJob")]
        public int? GroupDataJobId { get; set; }

        [DataMember]
        [SummaryFieldMapper("MaceSecureHardwareType", "APXRadio")]
        public string MaceSecureHardwareType { get; set; }
    }

    /// <summary>
    /// The TELTERA values here have no entity column of their own in the summary; the converter
    /// sets them from the working codeplug's packages.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class TELTERARadioSummaryDTO : RadioSummaryDTO
    {
        /// <summary>
        /// Neither property has a mapper, so both are null until other code sets them.
        /// </summary>
        [DataMember]
        public string HomeSetPackageName { get; set; }

        /// <summary>
        /// Kept apart from the base FirmwareVersion, which reads the codeplug, so one summary can
        /// carry both values.
        /// </summary>
        [DataMember]
        public string TELTERAFirmwareVersion { get; set; }
    }
}
