/*
 * Defines event-argument types that carry radio license and feature data between whoever raises an
 * event and whoever handles it. The topics are filtering entitled licenses, upgrading a template
 * by features, applying features to a radio, reading features from a codeplug or flash code, CFS
 * changes during an upgrade, and firmware descriptions. Constructors take the input values. The
 * other public settable properties start at their defaults, so the receiving side can fill them
 * in. Each class is marked Serializable and DataContract, and most members carry DataMember so
 * DataContractSerializer can transfer them.
 */
namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.Common.LegacyCustomException;

    /// <summary>
    /// Pairs an entitled license with a display name, a feature code and an optional region. It has
    /// no DataContract attributes of its own, and lists of it travel in
    /// PcrFilterLicenseEventArgs.LicenseSummaryList.
    /// </summary>
    public class PcrRadioEntitledLicenseSummary
    {
        public RadioEntitledLicense EntitledLicense { get; set; }

        public string DisplayName { get; set; }

        public int FeatureCode { get; set; }
        /// <summary>
        /// Null means no region was given.
        /// </summary>
        public RegionName? Region { get; set; }
    }

    [Serializable]
    [DataContract]
    public class PcrFilterLicenseEventArgs : EventArgs
    {
        /// <summary>
        /// Keeps the caller's list reference rather than a copy. LicenseSummaryList stays null
        /// until something assigns it.
        /// </summary>
        public PcrFilterLicenseEventArgs(List<RadioEntitledLicense> licenseList)
        {
            EntitledLicenseList = licenseList;
        }
        [DataMember]
        public List<RadioEntitledLicense> EntitledLicenseList { get; set; }
        [DataMember]
        public List<PcrRadioEntitledLicenseSummary> LicenseSummaryList { get; set; }
    }

    [Serializable]
    [DataContract]
    public class GenerateLicenseFilterEventArgs : EventArgs
    {
        /// <summary>
        /// SelectedlicenseGroup has a private setter, so it is fixed once constructed.
        /// LicenseFilter starts null and is the only member that can be set afterwards.
        /// </summary>
        public GenerateLicenseFilterEventArgs(IList<string> selectedlicenseGroup)
        {
            SelectedlicenseGroup = selectedlicenseGroup;
        }
        [DataMember]
        public IList<string> SelectedlicenseGroup { get; private set; }

        [DataMember]
        public MatrixRadioFeatureFilter LicenseFilter { get; set; }
    }

    [Serializable]
    [DataContract]
    public class UpgradeTemplateByFeaturesEventArgs : EventArgs
    {
        public UpgradeTemplateByFeaturesEventArgs(Template template, string sourceCFS, List<RadioFeatureRequest> radioFeatures)
        {
            SourceTemplate = template;
            SourceCFS = sourceCFS;
            RadioFeatures = radioFeatures;
            // A receiver that never touches Result leaves it reporting Success. UpgradedTemplate
            // stays null and NeedUpgradeFirmware stays false until assigned.
            Result = CommonErrorCode.Success;
        }

        /// <summary>
        /// Source template which need to be upgraded.
        /// </summary>
        [DataMember]
        public Template SourceTemplate { get; set; }
        /// <summary>
        /// The CFS of the source template belongs to.
        /// </summary>
        [DataMember]
        public string SourceCFS { get; set; }

        /// <summary>
        /// Features need to be upgraded.
        /// </summary>
        [DataMember]
        public List<RadioFeatureRequest> RadioFeatures { get; set; }
        /// <summary>
        /// Upgrade result
        /// </summary>
        [DataMember]
        public CommonErrorCode Result { get; set; }
        /// <summary>
        /// Upgrade template
        /// </summary>
        [DataMember]
        public Template UpgradedTemplate { get; set; }

        [DataMember]
        public bool NeedUpgradeFirmware { get;  set; }
    }

    [Serializable]
    [DataContract]
    public class ApplyRadioWithFeaturesEventArgs : EventArgs
    {
        public ApplyRadioWithFeaturesEventArgs(Radio radio, List<RadioSoftwareLicense> radioLicenses, bool canUpgraded)
        {
            Radio = radio;
            RadioLicenses = radioLicenses;
            // NewLicensesRequest starts as an empty list rather than null, so a receiver can add
            // requests to it directly. WarningCode starts at Success and AnyInvalid at false.
            NewLicensesRequest = new List<RadioFeatureRequest>();
            CanUpgraded = canUpgraded;
            WarningCode =  CommonErrorCode.Success;
        }

        [DataMember]
        public Radio Radio { get; set; }
        [DataMember]
        public List<RadioSoftwareLicense> RadioLicenses { get; set; }
        [DataMember]
        public List<RadioFeatureRequest> NewLicensesRequest { get;  set; }
        [DataMember]
        public bool CanUpgraded { get; set; }
        [DataMember]
        public bool AnyInvalid { get; set; }
        [DataMember]
        public CommonErrorCode WarningCode { get; set; }
    }


    [Serializable]
    [DataContract]
    public class PopulateRadioFeaturesFromCodeplugEventArgs : EventArgs
    {
        /// <summary>
        /// Public field with no DataMember attribute, so DataContractSerializer leaves it out,
        /// unlike the properties below. It starts null.
        /// </summary>
        public List<RadioFeatureRequest> featuresRequest;

        [DataMember]
        public string SerialNumber { get; set; }
        [DataMember]
        public string ModelNumber { get; set; }
        [DataMember]
        public string FirmwareVersion { get; set; }
        [DataMember]
        public string CodeplugVersion { get; set; }
        [DataMember]
        public string HardwareUuid { get; set; }
        /// <summary>
        /// Holds the region as a nullable int, whereas PcrRadioEntitledLicenseSummary uses the
        /// RegionName enum. Null means no region.
        /// </summary>
        [DataMember]
        public int? RegionName { get; set; }
        [DataMember]
        public string CFS { get; set; }
        [DataMember]
        public byte[] AstroPurchasedFlashCode { get; set; }
        /// <summary>
        /// Plain int, so it defaults to 0 when not set.
        /// </summary>
        [DataMember]
        public int CfsModelType { get; set; }
    }

    [Serializable]
    [DataContract]
    public class PopulateRadioFeaturesFromFlashCodeEventArgs : EventArgs
    {

        /// <summary>
        /// DataMember sits on the private fields in this class, so the contract serializes
        /// flashCode and radioFeaturesRequest under those field names. The public properties only
        /// read and write the fields.
        /// </summary>
        [DataMember]
        byte[] flashCode;
        public byte[] FlashCode
        {
            get { return flashCode; }
            set { flashCode = value; }
        }

        [DataMember]
        List<RadioFeatureRequest> radioFeaturesRequest;
        public List<RadioFeatureRequest> RadioFeaturesRequest
        {
            get { return radioFeaturesRequest; }
            set { radioFeaturesRequest = value; }
        }

        [DataMember]
        public string ModelNumber { get; set; }
    }

    [Serializable]
    [DataContract]
    public class ParseRadioFeatureEventArgs:EventArgs
    {
        /// <summary>
        /// Both values are taken as given, with no null checks, and remain settable afterwards.
        /// </summary>
        public ParseRadioFeatureEventArgs(RadioFeatureSummary featureSummary, RadioLicenseBase radioLicense)
        {
            FeatureSummary = featureSummary;
            RadioLicense = radioLicense;
        }

        [DataMember]
        public RadioFeatureSummary FeatureSummary { get; set; }
        [DataMember]
        public RadioLicenseBase RadioLicense { get; set; }
    }

    [Serializable]
    [DataContract]
    public class RadioCfsChangesInUpgradeEventArgs : EventArgs
    {
        /// <summary>
        /// Radio, Codeplug and Template have private setters and are fixed at construction.
        /// FeaturesChanges starts null and is the only member that can be set from outside
        /// afterwards.
        /// </summary>
        public RadioCfsChangesInUpgradeEventArgs(Radio radio, Codeplug codeplug, Template template)
        {
            Radio = radio;
            Codeplug = codeplug;
            Template = template;
        }
        [DataMember]
        public Radio  Radio { get; private set; }
        [DataMember]
        public Codeplug Codeplug { get; private set; }
        [DataMember]
        public Template Template { get; private set; }
        [DataMember]
        public List<RadioFeatureRequest> FeaturesChanges { get; set; }
    }

    [Serializable]
    [DataContract]
    public class UpdatePcrFwDescriptionArgs : EventArgs
    {
        /// <summary>
        /// There is no constructor, so both the map and the description start null until assigned.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> MapForDescription { get; set; }
        [DataMember]
        public string FWDescription { get; set; }
    }
}
