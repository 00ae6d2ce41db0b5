/*
 * Data contracts that carry one radio's imported values to the server: an abstract radio-import
 * request with subclasses per radio family (APX, Matrix, TELTERA, and Converge, which extends
 * APX), PCR device-certificate rows nested under the Matrix request, and separate SAC and TGSA
 * record imports. EntityBelonging tags record whether a value belongs to the Radio entity or to
 * the Codeplug entity, and untagged members carry no such mark. The KnownType list on the abstract
 * base names all four radio subclasses, Converge included, so the serializer can rebuild the
 * concrete type behind a base-typed reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.CommonLib;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    //this contains the request to import radios from csv
    [DataContract(IsReference = true)]
    [Serializable]
    [KnownType(typeof(ImportAPXRadioFromCSVRequest))]
    [KnownType(typeof(ImportMatrixRadioFromCSVRequest))]
    [KnownType(typeof(ImportTELTERARadioFromCSVRequest))]
    [KnownType(typeof(ImportConvergeRadioFromCSVRequest))]
    public abstract class ImportRadioFromCSVRequest
    {
        /// <summary>
        /// Nullable, as are the template, config and provisioning Guids below, so each can be left
        /// unset rather than sent as Guid.Empty.
        /// </summary>
        [DataMember]
        public Guid? Uuid { get; set; }
        /// <summary>
        /// EntityBelonging marks the entity a value belongs to: DeviceID, SerialNumber and Comments
        /// are Radio values, while RadioAlias just below is a Codeplug value.
        /// </summary>
        [DataMember]
        [EntityBelonging(EntityType.Radio)]
        public string DeviceID { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Radio)]
        public string SerialNumber { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Radio)]
        public string Comments { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string RadioAlias { get; set; }
        /// <summary>
        /// Untagged, like ConfigUuid, GroupName and the lists below, so these members are tied to
        /// neither Radio nor Codeplug.
        /// </summary>
        [DataMember]
        public Guid? TemplateUuid { get; set; }

        [DataMember]
        public Guid? ConfigUuid { get; set; }
        [DataMember]
        public string GroupName { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until set, unlike IgnoreColumns.
        /// </summary>
        [DataMember]
        public List<RadioFeatureRequest> FeaturesList { get; set; }
        /// <summary>
        /// A public field rather than a property, still serialized through DataMember; the
        /// empty-list initializer runs only for objects built in code, because the data-contract
        /// serializer skips constructors and initializers when deserializing.
        /// </summary>
        [DataMember]
        public List<string> IgnoreColumns = new List<string>();
        [DataMember]
        public string WarningMsg { get; set; }

        /// <summary>
        /// Nullable pair of a Radio and a Codeplug; null means no pair was set.
        /// </summary>
        [DataMember]
        public KeyValuePair<Radio, Codeplug>? CopiedRadio { get; set; }
        [DataMember]
        public List<string> MandatorySetsList { get; set; }

        /// <summary>
        /// ProvisioningUuid and ProvisioningName are both tagged Codeplug, so the provisioning
        /// reference is grouped with the codeplug values.
        /// </summary>
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public Guid? ProvisioningUuid { get; set; }

        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string ProvisioningName { get; set; }

        /// <summary>
        /// Not nullable, so an unset value reads as default(PortableOrMobileEnum).
        /// </summary>
        [DataMember]
        public PortableOrMobileEnum NeedPortableOrMobile { get; set; }
    }

    //this contains the request to import apx radios from csv
    [DataContract(IsReference = true)]
    [Serializable]
    public class ImportAPXRadioFromCSVRequest : ImportRadioFromCSVRequest
    {
        /// <summary>
        /// ForeignIP is the only address in this class tagged Radio; the Bluetooth, peer and
        /// subscriber IPs are all Codeplug values.
        /// </summary>
        [DataMember]
        [EntityBelonging(EntityType.Radio)]
        public string ForeignIP { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string BluetoothDUNSubscriberIP { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string BluetoothDUNPeerIP { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string BluetoothFriendlyName { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public int? OtarID { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string PeerIP { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string SubscriberIP { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string UserLoginUnitID { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string UserName { get; set; }
        /// <summary>
        /// ReadPassword belongs to Radio, whereas CodeplugPassword below belongs to Codeplug, so
        /// the two passwords land on different entities.
        /// </summary>
        [DataMember]
        [EntityBelonging(EntityType.Radio)]
        public string ReadPassword { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string CodeplugPassword { get; set; }
        /// <summary>
        /// Plain bool and int here, so when never set they arrive as false and 0 rather than as
        /// missing values.
        /// </summary>
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public bool PasswordPerDevice { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public int PasswordPolicy { get; set; }
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public class ImportMatrixRadioFromCSVRequest : ImportRadioFromCSVRequest
    {
        /// <summary>
        /// Nullable ints keep "no value" distinct from an ID of 0.
        /// </summary>
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public int? RadioId { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public int? CAI { get; set; }

        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string FiveToneId { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string WAVEUSERID { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string WAVEUSERPASSWORD { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string WAVEACTIVATIONCODE { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string SubscriberIP { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public int? SubscriberPort { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string AccessoryIP { get; set; }
        /// <summary>
        /// CfsModelType and IPProgramSystemUuid carry no EntityBelonging tag, so they are tied to
        /// neither entity.
        /// </summary>
        [DataMember]
        public int CfsModelType { get; set; }
        [DataMember]
        public Guid? IPProgramSystemUuid { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string CodeplugPassword { get; set; }
        /// <summary>
        /// Untagged, unlike CodeplugPassword, so the replacement password is not marked as a
        /// Codeplug value.
        /// </summary>
        [DataMember]
        public string NewCodeplugPassword { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public bool PasswordPerDevice { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public int PasswordPolicy { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string CallerAlias { get; set; }

        [DataMember]
        [EntityBelonging(EntityType.Codeplug)]
        public string RadioPrimaryMDCID { get; set; }

        /// <summary>
        /// Certificate rows carried with this Matrix request; null until set.
        /// </summary>
        [DataMember]
        public List<ImportPCRDeviceCertificateFromCSVRequest> PCRDeviceCertificates { get; set; }

    }

    /// <summary>
    /// Every certificate field is a string, key size, renewal period and fingerprint included, so
    /// no parsing or range checks happen in this contract.
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class ImportPCRDeviceCertificateFromCSVRequest
    {
        [DataMember]
        public String DCI_GUID{ get; set; }
        [DataMember]
        public String DCI_CERTIFICATEFRIENDLYNAME{ get; set; }
        [DataMember]
        public String DCI_CAIDENTIFIER{ get; set; }
        [DataMember]
        public String DCI_FULLURLOFSCEP{ get; set; }
        [DataMember]
        public String DCI_COUNTRYNAME{ get; set; }
        [DataMember]
        public String DCI_CHALLENGEPASSWORD{ get; set; }
        [DataMember]
        public String DCI_STATE{ get; set; }
        [DataMember]
        public String DCI_LOCALITY{ get; set; }
        [DataMember]
        public String DCI_ORGANIZATION{ get; set; }
        [DataMember]
        public String DCI_ORGANIZATIONUNIT{ get; set; }
        [DataMember]
        public String DCI_COMMONNAME{ get; set; }
        [DataMember]
        public String DCI_EMAILADDRESS{ get; set; }
        [DataMember]
        public String DCI_SIGNATUREHASHALGORITHM{ get; set; }
        [DataMember]
        public String DCI_RSAKEYSIZE{ get; set; }
        [DataMember]
        public String DCI_RENEWSTRATEGY{ get; set; }
        [DataMember]
        public String DCI_RENEWALPERIOD{ get; set; }
        [DataMember]
        public String DCI_FINGERPRINT{ get; set; }
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public class ImportTELTERARadioFromCSVRequest : ImportRadioFromCSVRequest
    {
        /// <summary>
        /// All three TELTERA values are tagged Radio; the Converge class below repeats them with
        /// the same tags.
        /// </summary>
        [DataMember]
        [EntityBelonging(EntityType.Radio)]
        public string ModelNumber { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Radio)]
        public string IMEI { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Radio)]
        public string ProductIdentifier { get; set; }
    }


    /// <summary>
    /// Derives from the APX request, so it takes every APX field; the three fields below repeat the
    /// TELTERA ones because TELTERA is a separate branch.
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class ImportConvergeRadioFromCSVRequest : ImportAPXRadioFromCSVRequest
    {
        [DataMember]
        [EntityBelonging(EntityType.Radio)]
        public string ModelNumber { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Radio)]
        public string IMEI { get; set; }
        [DataMember]
        [EntityBelonging(EntityType.Radio)]
        public string ProductIdentifier { get; set; }
    }

    //this contains the request to import SAC from csv
    [DataContract(IsReference = true)]
    [Serializable]
    public class ImportSACFromCSVRequest
    {
        /// <summary>
        /// Nullable, so the target system can be left unset.
        /// </summary>
        [DataMember]
        public Guid? SystemUuid { get; set; }
        /// <summary>
        /// Holds one SAC record summary; PropertiesToSet beside it starts empty under the same
        /// serializer rule as IgnoreColumns.
        /// </summary>
        [DataMember]
        public SACRecordSummary RecordData { get; set; }
        [DataMember]
        public List<string> PropertiesToSet = new List<string>();
        [DataMember]
        public string WarningMsg { get; set; }
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public class ImportTGSAFromCSVRequest
    {
        [DataMember]
        public Guid? SystemUuid { get; set; }
        /// <summary>
        /// Mirrors the SAC request, with a TGSARecord in place of the summary record.
        /// </summary>
        [DataMember]
        public TGSARecord RecordData { get; set; }
        [DataMember]
        public List<string> PropertiesToSet = new List<string>();
        [DataMember]
        public string WarningMsg { get; set; }
    }

    /// <summary>
    /// Two public version-string fields, serialized as data members but neither parsed nor compared
    /// here.
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class InternalUpgradeData
    {
        [DataMember]
        public string ToCodeplugVersion;

        [DataMember]
        public string ToFwVersion;
    }
}
