/*
 * Holds the serializable data contracts that carry package, password, site, key, query and radio
 * summary data between the server's layers. Every class is marked for both DataContractSerializer,
 * with object references preserved, and binary serialization, and most are plain property bags.
 * KnownType attributes let a declared base type carry its listed subclasses. QueryNode is the one
 * with logic: it forms a tree of query conditions, turns its string Value into a typed value and
 * maps its Operator to SQL comparison text. RadioSummary ties each property to a source entity
 * field through SummaryFieldDefinition attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Newtonsoft.Json;
using System.Collections;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    #region Used for import/export

    /// <summary>
    /// APX Language Pack Info
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public partial class ASTROLanguagePackSummary : ASTROPackageSummary
    {
        [DataMember]
        public String LpID
        {
            get;
            set;
        }
        [DataMember]
        public String PackageLanguage
        {
            get;
            set;
        }
        [DataMember]
        public String CompatibleVersion
        {
            get;
            set;
        }
        /// <summary>
        /// The three reference counts are plain serialized integers that nothing in this class
        /// computes, so whoever builds the summary must fill all three.
        /// </summary>
        [DataMember]
        public Int32 ReferenceCountInTemplate
        {
            get;
            set;
        }
        [DataMember]
        public Int32 ReferenceCountInTemplateRadios
        {
            get;
            set;
        }
        [DataMember]
        public Int32 ReferenceCountInConfigurationRadios
        {
            get;
            set;
        }
    }

    /// <summary>
    /// TELTERA Package Summary
    /// </summary>
    [KnownType(typeof(TELTERAFirmwareSummary))]
    [KnownType(typeof(GeneralPackageSummary))]
    [DataContract(IsReference = true)]
    [Serializable]
    public partial class TELTERAPackageSummary : PackageSummary
    {
        /// <summary>
        /// The KnownType attributes on this class let DataContractSerializer accept a
        /// TELTERAFirmwareSummary or GeneralPackageSummary wherever a TELTERAPackageSummary is
        /// declared; a subclass missing from that list fails to serialize through the base type.
        /// </summary>
        [DataMember]
        public string PackageVersion { get; set; }

        [DataMember]
        public string PackageDescription { get; set; }

        /// <summary>
        /// Nullable, so a package with no target device serializes as null rather than as 0.
        /// </summary>
        [DataMember]
        public int? TargetDevice { get; set; }
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public partial class TELTERAFirmwareSummary : TELTERAPackageSummary
    {
        /// <summary>
        /// Adds only the model number to the package fields inherited from TELTERAPackageSummary.
        /// </summary>
        [DataMember]
        public string ModelNumber { get; set; }
    }
    #endregion

    /// <summary>
    /// Data Contract for pasword info
    /// </summary>
    [KnownType(typeof(PCRPasswordInfo))]
    [KnownType(typeof(ASTROPasswordInfo))]
    [DataContract(IsReference = true)]
    [Serializable]
    public partial class PasswordInfo
    {
        /// <summary>
        /// Keeps separate passwords for validating and for writing a codeplug. The KnownType list
        /// lets PCRPasswordInfo and ASTROPasswordInfo travel where PasswordInfo is declared.
        /// </summary>
        [DataMember]
        public string CodeplugPasswordForValidate { get; set; }
        [DataMember]
        public string CodeplugPasswordForWrite { get; set; }
        [DataMember]
        public bool PasswordPerDevice { get; set; }
        /// <summary>
        /// A Guid left unset stays Guid.Empty, so an empty value here means no id was assigned.
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }
    }

    /// <summary>
    /// Data Contract for pasword info
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public partial class PCRPasswordInfo : PasswordInfo
    {
        /// <summary>
        /// The PCR variant adds an attempt limit and a PCR-specific policy on top of the shared
        /// password fields.
        /// </summary>
        [DataMember]
        public int MaxAttempts { get; set; }
        [DataMember]
        public PCRPasswordPolicy PasswordPolicy { get; set; }
    }

    /// <summary>
    /// Data Contract for pasword info
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public partial class ASTROPasswordInfo : PasswordInfo
    {
        /// <summary>
        /// The ASTRO variant declares its own PasswordPolicy with a different type. The base class
        /// has no such property, so the two subclasses do not clash.
        /// </summary>
        [DataMember]
        public ASTROPasswordPolicy PasswordPolicy { get; set; }
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public partial class PCRDMR3Site : CloneableObj, IEquatable<PCRDMR3Site>
    {
        [DataMember]
        public string DMR3SiteUUID { get; set; }
        [DataMember]
        public int DMR3SiteID { get; set; }
        [DataMember]
        public string DMR3SiteName { get; set; }
        [DataMember]
        public bool IsSelected { get; set; }
        [DataMember]
        public bool IsPreferred { get; set; }
        [DataMember]
        public string ChannelPlanUUID { get; set; }
        [DataMember]
        public string ChannelPlanName { get; set; }
        [DataMember]
        public string BandName { get; set; }
        [DataMember]
        public PreferLevel PreferenceLevel { get; set; }

        /// <summary>
        /// Equality rests on DMR3SiteID alone. A site with ID 7 named "North" equals a site with ID
        /// 7 named "South" even if their UUIDs differ, so List&lt;PCRDMR3Site&gt;.Contains, IndexOf
        /// and Remove, which use this method, match sites by ID only.
        /// </summary>
        public bool Equals(PCRDMR3Site other)
        {
            // A null argument yields false; there is no reference-equality shortcut before the ID
            // comparison.
            if (other == null)
            {
                return false;
            }

            return this.DMR3SiteID == other.DMR3SiteID;
        }
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public partial class PCRKeyData
    {

        /// <summary>
        /// Holds one list per key kind. The constructors create all five lists, so code that builds
        /// a PCRKeyData can Add without null checks.
        /// </summary>
        [DataMember]
        public List<MatrixOTAPKey> OTAPKeys { get; set; }
        [DataMember]
        public List<MatrixPrivacyKey> PrivacyKeys { get; set; }
        [DataMember]
        public List<MatrixRASKey> RASKeys { get; set; }
        [DataMember]
        public List<MatrixSymmetricKey> SymmetricKeys { get; set; }
        [DataMember]
        public List<MatrixPreSharedKey> PreSharedKeys { get; set; }
        /// <summary>
        /// True --------- without New Key Data  false ----- with New Key Data
        /// </summary>
        [DataMember]
        public bool AreDefaultKeyValues { get; set; }

        /// <summary>
        /// AreDefaultKeyValues keeps its default of false here, which by the flag's own comment
        /// means the data is taken to contain new key data. DataContractSerializer does not run
        /// constructors, so after deserialization a list missing from the payload stays null.
        /// </summary>
        public PCRKeyData()
        {
            OTAPKeys = new List<MatrixOTAPKey>();
            PrivacyKeys = new List<MatrixPrivacyKey>();
            RASKeys = new List<MatrixRASKey>();
            SymmetricKeys = new List<MatrixSymmetricKey>();
            PreSharedKeys = new List<MatrixPreSharedKey>();
        }

        /// <summary>
        /// Same empty lists as the parameterless constructor, with the default-values flag set by
        /// the caller.
        /// </summary>
        public PCRKeyData(bool areDefaultKeyValues)
        {
            OTAPKeys = new List<MatrixOTAPKey>();
            PrivacyKeys = new List<MatrixPrivacyKey>();
            RASKeys = new List<MatrixRASKey>();
            SymmetricKeys = new List<MatrixSymmetricKey>();
            PreSharedKeys = new List<MatrixPreSharedKey>();
            this.AreDefaultKeyValues = areDefaultKeyValues;
        }

    }

    [DataContract(IsReference = true)]
    [Serializable]
    public partial class PCRSiteSelectionItem
    {
        /// <summary>
        /// Pairs a site UUID with its selection state, so a selection can be sent without the full
        /// site record.
        /// </summary>
        [DataMember]
        public string DMR3SiteUUID { get; set; }
        [DataMember]
        public bool IsSelected { get; set; }
    };

    [DataContract(IsReference = true)]
    [Serializable]
    public partial class PCRSiteSelectionList
    {
        /// <summary>
        /// Holds PCRSiteSelection items, not the PCRSiteSelectionItem type declared just above.
        /// </summary>
        [DataMember]
        public List<PCRSiteSelection> PCRSiteSelections { get; set; }
    }

    /// <summary>
    /// Represents the database entity PCRSystem's partial summary information
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public partial class PCRSystemInfoSummary : CloneableObj
    {
        /// <summary>
        /// The nullable ids and the FNE type stay null when the system has no such value, instead
        /// of defaulting to 0.
        /// </summary>
        [DataMember]
        public int RadioCount { get; set; }
        [DataMember]
        public string DMR3SystemAlias { get; set; }
        [DataMember]
        public string ConvPersAlias { get; set; }
        [DataMember]
        public string SiteAlias { get; set; }
        [DataMember]
        public int? SiteId { get; set; }
        [DataMember]
        public int? NetworkId { get; set; }
        [DataMember]
        public int? DMR3FNEType { get; set; }
        [DataMember]
        public ProductFamily? ProductFamily { get; set; }
    }

    /// <summary>
    /// Represents the database entity PCRSystemRadio's partial summary information
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public partial class PCRSystemRadioInfoSummary : CloneableObj
    {
        /// <summary>
        /// ProductFamily is a raw nullable int here, while PCRSystemInfoSummary uses the
        /// ProductFamily enum, so values move between the two only by casting.
        /// </summary>
        [DataMember]
        public string RadioAlias { get; set; }
        [DataMember]
        public string SerialNumber { get; set; }
        [DataMember]
        public int SystemCount { get; set; }
        [DataMember]
        public Guid RadioUuid { get; set; }
        [DataMember]
        public string ConfigurationName { get; set; }
        [DataMember]
        public int? ProductFamily { get; set; }
        [DataMember]
        public string SiteAlias { get; set; }
        [DataMember]
        public int? SiteId { get; set; }
    }

    /// <summary>
    /// Represents the database entity Profile's partial summary information
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public partial class ProfileRadioInfoSummary : CloneableObj
    {
        /// <summary>
        /// RadioStatus and ReferenceCount are plain ints with no enum or range enforced here.
        /// </summary>
        [DataMember]
        public string RadioAlias { get; set; }
        [DataMember]
        public string SerialNumber { get; set; }
        [DataMember]
        public Guid RadioUuid { get; set; }
        [DataMember]
        public int RadioStatus { get; set; }
        [DataMember]
        public int ReferenceCount { get; set; }
        [DataMember]
        public string TemplateName { get; set; }
        [DataMember]
        public string ConfigurationName { get; set; }
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public partial class QueryNode
    {
        /// <summary>
        /// Index starts at -1 only through this constructor. The parameterized constructor below
        /// leaves it at 0, and neither constructor creates ChildNodeList or ResultSet.
        /// </summary>
        public QueryNode()
        { 
            this.Index = -1;
        }

        /// <summary>
        /// Sets the condition fields of a single node. Index, TargetSetType, UISetType, UIValue,
        /// ChildNodeList and ResultSet keep their defaults.
        /// </summary>
        public QueryNode(string setType, AndOR andOr, Operator op, string fieldDBName, string fieldUIName,
            FieldLocation fieldLocation, DBFieldType fieldDataType, string value)
        {
            this.SetType = setType;
            this.AndOr = andOr;
            this.Operator = op;
            this.FieldDBName = fieldDBName;
            this.FieldUIName = fieldUIName;
            this.FieldLocation = fieldLocation;
            this.FieldDataType = fieldDataType;
            this.Value = value;
        }
        /// <summary>
        /// With XmlElement on a list, XmlSerializer writes each child as a repeated QueryNode
        /// element directly inside the parent, with no wrapping list element, which builds the
        /// nested tree in XML.
        /// </summary>
        [DataMember]
        [XmlElement("QueryNode")]
        public List<QueryNode> ChildNodeList
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the Guids a node's query produced; nothing in this class fills it.
        /// </summary>
        [DataMember]
        public List<Guid> ResultSet
        {
            get;
            set;
        }

        /// <summary>
        /// A node counts as a parent only when it has at least one child. A null list and an empty
        /// list both make it a leaf.
        /// </summary>
        public bool IsParentNode
        {
            get
            {
                return (ChildNodeList != null && ChildNodeList.Count > 0);
            }
        }

        /// <summary>
        /// Properties marked XmlAttribute are written as attributes of the QueryNode element rather
        /// than as child elements.
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public string TargetSetType
        {
            get;
            set;
        }

        [DataMember]
        [XmlAttribute]
        public string SetType
        {
            get;
            set;
        }

        /// <summary>
        /// Ordering or position of the node; -1 from the parameterless constructor, 0 from the
        /// parameterized one unless it is set.
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public int Index
        {
            get;
            set;
        }

        [DataMember]
        [XmlAttribute]
        public string UISetType
        {
            get;
            set;
        }

        [DataMember]
        [XmlAttribute]
        public AndOR AndOr
        {
            get;
            set;
        }

        [DataMember]
        [XmlAttribute]
        public Operator Operator
        {
            get;
            set;
        }

        [DataMember]
        [XmlAttribute]
        public string FieldDBName
        {
            get;
            set;
        }

        [DataMember]
        [XmlAttribute]
        public string FieldUIName
        {
            get;
            set;
        }

        [DataMember]
        [XmlAttribute]
        public DBFieldType FieldDataType
        {
            get;
            set;
        }

        [DataMember]
        [XmlAttribute]
        public FieldLocation FieldLocation
        {
            get;
            set;
        }

        /// <summary>
        /// The raw condition value as a string; DBValue converts it, and UIValue is kept separately
        /// for display.
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public string Value
        {
            get;
            set;
        }

        [DataMember]
        [XmlAttribute]
        public string UIValue
        {
            get;
            set;
        }

        /// <summary>
        /// Converts Value according to FieldDataType with the invariant culture. With Int and "42"
        /// it returns a boxed 42; with Decimal and "1.5" it returns 1.5m even on a machine whose
        /// culture writes a comma. A null Value throws ArgumentNullException and text that cannot
        /// be parsed throws FormatException for the three parsed types. Every other type returns
        /// the string unchanged, null included.
        /// </summary>
        public Object DBValue
        {
            get
            {
                switch (this.FieldDataType)
                {
                    case DBFieldType.DateTime:
                        // DateTime.Parse with the invariant culture reads the same text the same
                        // way on any server locale.
                        return DateTime.Parse(Value, System.Globalization.CultureInfo.InvariantCulture);
                    case DBFieldType.Int:
                        return Int32.Parse(Value, System.Globalization.CultureInfo.InvariantCulture);
                    case DBFieldType.Decimal:
                        return decimal.Parse(Value, System.Globalization.CultureInfo.InvariantCulture);
                    default:
                        return Value;
                }


            }
        }

        /// <summary>
        /// Maps the Operator enum to SQL comparison text, falling back to "=" for any value not
        /// listed. Like and NotLike return only the keyword, so any wildcard must already be inside
        /// Value.
        /// </summary>
        public String DBOperator
        {
            get
            {
                switch (this.Operator)
                {
                    case Operator.Equal:
                        return "=";
                    case Operator.LessThan:
                        return "<";
                    case Operator.LessThanOrEqual:
                        return "<=";
                    case Operator.MoreThan:
                        return ">";
                    case Operator.MoreThanOrEqual:
                        return ">=";
                    case Operator.NotEqual:
                        return "!=";
                    case Operator.Like:
                        return "LIKE";
                    case Operator.NotLike:
                        return "NOT LIKE";
                    default:
                        return "=";
                }
            }
        }
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public partial class RadioFeatureRequest
    {
        /// <summary>
        /// The license name and region default to null, the notice to an empty string and
        /// visibility to true. FeatureName is an int code, not text.
        /// </summary>
        public RadioFeatureRequest(int featureName, FeatureStatus status, string licenseName = null, RegionName? region = null, string featureNotice = "", bool isVisible = true)
        {
            this.FeatureName = featureName;
            this.Status = status;
            this.LicenseName = licenseName;
            this.RegionName = region;
            this.FeatureNotice = featureNotice;
            this.Visible = isVisible;
        }

        [DataMember]
        public int FeatureName { get; set; }
        [DataMember]
        public FeatureStatus Status { get; set; }
        [DataMember]
        public string LicenseName { get; set; }
        /// <summary>
        /// Nullable region, so a feature request can carry no region at all.
        /// </summary>
        [DataMember]
        public RegionName? RegionName { get; set; }
        [DataMember]
        public bool Visible { get; set; }
        [DataMember]
        public string FeatureNotice { get; set; }
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public partial class RadioInfoForApplyIPProgramSystem
    {
        /// <summary>
        /// This class and the two RadioInfoFor... classes after it share the same four members.
        /// IsCanWrite is nullable, so "not stated" is kept apart from true and false.
        /// </summary>
        [DataMember]
        public Guid RadioUuid { get; set; }
        [DataMember]
        public IList<RadioFeatureRequest> FeaturesList { get; set; }
        [DataMember]
        public int CfsModelType { get; set; }
        [DataMember]
        public bool? IsCanWrite { get; set; }
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public partial class RadioInfoForApplyTemplate
    {
        [DataMember]
        public Guid RadioUuid { get; set; }
        [DataMember]
        public IList<RadioFeatureRequest> FeaturesList { get; set; }
        [DataMember]
        public int CfsModelType { get; set; }
        [DataMember]
        public bool? IsCanWrite { get; set; }
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public partial class RadioInfoForApplyConfiguration
    {
        [DataMember]
        public Guid RadioUuid { get; set; }
        [DataMember]
        public IList<RadioFeatureRequest> FeaturesList { get; set; }
        [DataMember]
        public int CfsModelType { get; set; }
        [DataMember]
        public bool? IsCanWrite { get; set; }
    }

    /// <summary>
    /// Represents the database entity RadioManagementLicense's partial summary information
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public partial class RadioManagementLicenseInfo
    {
        /// <summary>
        /// Capacity and used count are stored as given; nothing here checks that the used count
        /// stays within the capacity.
        /// </summary>
        [DataMember]
        public int RadioCapacity { get; set; }
        [DataMember]
        public int UsedRadioCount { get; set; }
        [DataMember]
        public RegionName Region { get; set; }
    }

    [DataContract(IsReference = true)]
    [KnownType(typeof(APXRadioSummary))]
    [KnownType(typeof(MatrixRadioSummary))]
    [KnownType(typeof(TELTERARadioSummary))]
    [KnownType(typeof(CommonRadioSummary))]
    [Serializable]
    public partial class RadioSummary : IEntity
    {
        /// <summary>
        /// Each SummaryFieldDefinition pairs a property with a field name and the entity type that
        /// owns it. The same field name can point at different entities: "Name" feeds TemplateName
        /// from Template, ConfigurationName from Configuration and GroupName from Group. Properties
        /// without the attribute, such as IsHasPba or IsOutOfSync, have no mapped source.
        /// </summary>
        public RadioSummary() : base() { }
        [DataMember]
        [SummaryFieldDefinition("DeviceID", typeof(Radio))]
        public string DeviceID
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("SerialNumber", typeof(Radio))]
        public string SerialNumber
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("ModelNumber", typeof(Radio))]
        public string ModelNumber
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("PasswordPerDevice", typeof(Codeplug))]
        public bool PasswordPerDevice
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("RadioAlias", typeof(Codeplug))]
        public string RadioAlias
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("TemplateUuid", typeof(Codeplug))]
        public Guid? TemplateUuid
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("Name", typeof(Template))]
        public string TemplateName
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("ConfigurationUuid", typeof(Codeplug))]
        public Guid? ConfigurationUuid
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("Name", typeof(Configuration))]
        public string ConfigurationName
        {
            get;
            set;
        }

        /// <summary>
        /// top options
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("ConfigurationOptionsList", typeof(Codeplug))]
        public byte[] ConfigurationOptionsList
        {
            get;
            set;
        }

        /// <summary>
        /// The three Timestamp byte arrays come from different entities: Template here, Codeplug
        /// for WorkingCodeplugTimestamp and ReadWriteJob for LastJobTimestamp.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("Timestamp", typeof(Template))]
        public byte[] TemplateTimestamp
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("CodeplugVersion", typeof(Codeplug))]
        public string CodeplugVersion
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("FirmwareVersion", typeof(Codeplug))]
        public string FirmwareVersion
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("BBFBundleVersion", typeof(Codeplug))]
        public string BBFBundleVersion
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("WorkingCodeplugUuid", typeof(Radio))]
        public Guid? WorkingCodeplugUuid
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("Timestamp", typeof(Codeplug))]
        public byte[] WorkingCodeplugTimestamp
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("RadioStatus", typeof(Radio))]
        public int? RadioStatus
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("LastJobUuid", typeof(Radio))]
        public Guid? LastJobUuid
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("JobName", typeof(ReadWriteJob))]
        public string LastJobName
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("Timestamp", typeof(ReadWriteJob))]
        public byte[] LastJobTimestamp
        {
            get;
            set;
        }

        /// <summary>
        /// Job status and cruncher status map to Job, while the job name, timestamp and type map to
        /// ReadWriteJob.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("JobStatus", typeof(Job))]
        public JobStatus? JobStatus
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("JobType", typeof(ReadWriteJob))]
        public JobType? JobType
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("CruncherStatus", typeof(Job))]
        public CruncherStatus? CruncherStatus
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("ProductFamily", typeof(Radio))]
        public int? ProductFamily
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("ChangeIndicator", typeof(Codeplug))]
        public int? ChangeIndicator
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("Comments", typeof(Radio))]
        public string Comments
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("Name", typeof(Group))]
        public string GroupName
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("GroupUuid", typeof(Radio))]
        public Guid? GroupUuid
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("UpgradeAbility", typeof(Codeplug))]
        public bool? UpgradeAbility
        {
            get;
            set;
        }

        /// <summary>
        /// CFS is marked NotMapped yet is still a DataMember, so it travels in the contract while
        /// staying out of the mapping that NotMapped controls.
        /// </summary>
        [NotMapped]
        [DataMember]
        [SummaryFieldDefinition("CFS", typeof(Codeplug))]
        public string CFS
        {
            get;
            set;
        }

        /// <summary>
        /// The reverse of CFS: CFSEncrypt is mapped to Codeplug.CFSEncrypt but marked
        /// IgnoreDataMember, so it is never sent in the data contract.
        /// </summary>
        [IgnoreDataMember]
        [SummaryFieldDefinition("CFSEncrypt", typeof(Codeplug))]
        public string CFSEncrypt
        {
            get;
            set;
        }

        [DataMember]
        public bool? IsHasPba
        {
            get;
            set;
        }

        /// <summary>
        /// The stored version stamp is mapped from Codeplug.ConfigurationVersionStamp. The current
        /// stamp below has no mapping and must be set separately before the two can be compared.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("ConfigurationVersionStamp", typeof(Codeplug))]
        public long? OriginalConfigurationVersionStamp
        {
            get;
            set;
        }

        [DataMember]
        public long? CurrentConfigurationVersionStamp
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable, so a missing stamp reads as 0 rather than null, unlike the nullable
        /// configuration stamps.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("HOptionVersionStamp", typeof(Codeplug))]
        public long HOptionVersionStamp
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("BLLSyncDataVersionStamp", typeof(Codeplug))]
        public long BLLSyncDataVersionStamp
        {
            get;
            set;
        }

        /// <summary>
        /// These two sync fields and CurrentChangeIndicatorVersionStamp have no
        /// SummaryFieldDefinition and are set outside the mapping.
        /// </summary>
        [DataMember]
        public bool? IsOutOfSync
        {
            get;
            set;
        }

        [DataMember]
        public int? SyncErrorCode
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("WorkMode", typeof(Radio))]
        public WorkMode WorkMode
        {
            get;
            set;
        }

        [DataMember]
        public long? CurrentChangeIndicatorVersionStamp
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("Alias", typeof(IPProgramSystem))]
        public string IPProgramSystemAlias
        {
            get;
            set;
        }

        /// <summary>
        /// Only the alias and UUID of the IP program system are mapped; its type is left to be
        /// filled separately.
        /// </summary>
        [DataMember]
        public IPProgramSystemType? IPProgramSystemType
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("IPProgramSystemUuid", typeof(Radio))]
        public Guid? IPProgramSystemUuid
        {
            get;
            set;
        }

        [DataMember]
        [SummaryFieldDefinition("LastProgrammedDate", typeof(Codeplug))]
        public DateTime? LastProgrammedDate { get; set; }

        [DataMember]
        [SummaryFieldDefinition("ProvisioningUuid", typeof(Codeplug))]
        public Guid? ProvisioningUuid { get; set; }

        [DataMember]
        [SummaryFieldDefinition("ProvisioningName", typeof(Codeplug))]
        public string ProvisioningName { get; set; }

        /// <summary>
        /// The last contact time comes from the RadioActivityStatus entity, which is named with its
        /// EntityModel namespace.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("LastContactTime", typeof(EntityModel.RadioActivityStatus))]
        public DateTime? LastContactTime { get; set; }
    }
}
