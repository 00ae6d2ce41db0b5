/*
 * Describes one radio feature or license entry for one radio. It holds identity, flash codes,
 * license names, status, counters and CMSC values. Unlike most entities here, it does not
 * implement IEntity.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable]
    public class RadioFeatureSummary
    {
        /// <summary>
        /// RadioFeatureUuid is always set because it is not nullable, while DeviceUuid and Uuid may
        /// be null.
        /// </summary>
        [DataMember]
        public Guid RadioFeatureUuid { get; set; }

        [DataMember]
        public Guid? DeviceUuid { get; set; }

        [DataMember]
        public Guid? Uuid { get; set; }

        [DataMember]
        public string RadioAlias { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public string IMEI { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string ModelNumber { get; set; }

        /// <summary>
        /// The plain flash code bytes and the encrypted string are kept as separate members, and
        /// nothing here keeps them in step.
        /// </summary>
        [DataMember]
        public byte[] FlashCode { get; set; }

        [DataMember]
        public string FlashCodeEncrypt { get; set; }

        /// <summary>
        /// FeatureName and FeatureStatus are plain integers, not enums, so any value is accepted.
        /// </summary>
        [DataMember]
        public int FeatureName { get; set; }

        [DataMember]
        public int FeatureStatus { get; set; }

        [DataMember]
        public int ReferenceCount { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public RegionName? RegionName { get; set; }

        [DataMember]
        public string LicenseName { get; set; }
        /// <summary>
        /// As with the flash code, the plain and encrypted license names are independent members.
        /// </summary>
        [DataMember]
        public string LicenseNameEncrypt { get; set; }
        /// <summary>
        /// This property has no DataMember, so it is left out of the data contract and a receiver
        /// sees it at its default value. Serializable still includes it in binary serialization.
        /// </summary>
        public Guid KeyUuid { get; set; }

        /// <summary>
        /// These three values belong to the CMSC entry: a host id, a registered quantity and a
        /// system alias.
        /// </summary>
        [DataMember]
        public string CMSCHostID { get; set; }
        [DataMember]
        public int CMSCRegisterQuantity { get; set; }
        [DataMember]
        public string CMSCDMR3SystemAlias { get; set; }

        [DataMember]
        public bool IsVisible { get; set; }

        [DataMember]
        public string FeatureNotice { get; set; }

    }
}
