/*
 * Shapes a radio upgrade request as data contracts. An abstract base holds the target radio, the
 * template, optional firmware and license source, the requested features and version strings, and
 * two subclasses add fields for their own radio family. The base lists both subclasses as known
 * types, so a member declared as the base can carry either one through DataContractSerializer.
 * IsReference on each contract keeps a shared object as one reference in the serialized graph.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Abstract, so every request is built as one of the two known subclasses; the KnownType
    /// attributes let the serializer resolve which one arrived on the wire.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(APXRadioUpgradeRequest))]
    [KnownType(typeof(PCRRadioUpgradeRequest))]
    [Serializable]
    public abstract class RadioUpgradeRequest 
    {
        [DataMember]
        public Guid RadioUuid { get; set; }
        [DataMember]
        public Guid TemplateUuid { get; set; }
        [DataMember]
        public Guid? FWUuid { get; set; }
        [DataMember]
        public ValidateEntitySet ValidateSet { get; set; }
        [DataMember]
        public List<RadioFeatureRequest> Features { get; set; }
        [DataMember]
        public LicenseFrom? LicenseFrom { get; set; }
        [DataMember]
        public string CodeplugVersion { get; set; }
        [DataMember]
        public string FirmwareVersion { get; set; }
        [DataMember]
        public string BBFBundleVersion { get; set; }
    }

    [DataContract(IsReference = true)]

    [Serializable]
    public class APXRadioUpgradeRequest : RadioUpgradeRequest
    {
        [DataMember]
        public ASKRelatedFields ASKRelatedFields { get; set; }
        [DataMember]
        public string IButtonSerialNumber { get; set; }
        [DataMember]
        public bool IsFlashUpgrade { get; set; }
        [DataMember]
        public string UpdgradedCFS { get; set; }
        [DataMember]
        public byte[] Flashcode { get; set; }
        [DataMember]
        public string PCIOptionFields { get; set; }
        [DataMember]
        public string HOptionFields { get; set; }
        [DataMember]
        public int? ProductModelIdentifier { get; set; }
        [DataMember]
        public string ExtendedFields { get; set; }
        [DataMember]
        public string DeviceInfoFields { get; set; }

        [DataMember]
        public bool? IsConventionalOnlyRadio { get; set; }
        [DataMember]
        public bool isResetToEnglish { get; set; }
        [DataMember]
        public string LpId { get; set; }

        [DataMember]
        public string AvailablePCIs { get; set; }
        [DataMember]
        public string VisiblePCIs { get; set; }
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public class PCRRadioUpgradeRequest : RadioUpgradeRequest
    {
        [DataMember]
        public string CFS { get; set; }
        [DataMember]
        public string FirmwareType { get; set; }
        [DataMember]
        public string SecondaryPackageVersion { get; set; }
        [DataMember]
        public bool? RadioIdCAIEnable { get; set; }
        [DataMember]
        public string DeviceInfoFields { get; set; }
        [DataMember]
        public string ExtendedFields { get; set; }
        [DataMember]
        public Guid? FirmwareCodeplugPairUuid { get; set; }
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public class ASKRelatedFields
    {
        [DataMember]
        public int OwnerSystemID { get; set; }
        [DataMember]
        public int OwnerWACNID { get; set; }
        [DataMember]
        public int OwnerAdvancedKeyType { get; set; }
        [DataMember]
        public bool ASKRequired { get; set; }
        /// <summary>
        /// Has no DataMember attribute, so DataContractSerializer leaves it out of the contract,
        /// while binary serialization through [Serializable] still carries it.
        /// </summary>
        public bool WriteProtect { get; set; }
    }
}
