/*
 * Extends Template with APX-specific defaults: network addresses, feature flags, profile and
 * system data held as strings, a language pack, voice announcements and CA certificate packages.
 * As in APXRadioSummary, several values are NotMapped and paired with a mapped string named with
 * Encrypt, so only the string form reaches storage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class APXTemplate : Template
    {
        /// <summary>
        /// Creates both collections empty, so a new template can take items without a null check.
        /// The language pack reference and all scalar values start unset.
        /// </summary>
        public APXTemplate()
        {
            ASTROVoiceAnnouncements = new List<ASTROVoiceAnnouncement>();
            ASTROCACertificates = new List<ASTROCACertificates>();
        }

        [DataMember]
        public string PeerIP_A41818 { get; set; }

        [DataMember]
        public string SubscriberIP_A41819 { get; set; }

        [DataMember]
        public string RadioSystems { get; set; }

        [DataMember]
        public string DataProfiles { get; set; }

        [DataMember]
        public string APXOtarProfiles { get; set; }

        /// <summary>
        /// The flash code bytes are unmapped; AstroEnableFlashCodeEncrypt is the mapped string for
        /// them, and the purchased flash code below repeats that pairing.
        /// </summary>
        [DataMember]
        [NotMapped]
        public byte[] AstroEnableFlashCode { get; set; }

        [DataMember]
        public string AstroEnableFlashCodeEncrypt { get; set; }

        [DataMember]
        [NotMapped]
        public byte[] AstroPurchasedFlashCode { get; set; }

        [DataMember]
        public string AstroPurchasedFlashCodeEncrypt { get; set; }

        [DataMember]
        public bool? RadioAliasEnable { get; set; }

        [DataMember]
        public bool? OtarEnable { get; set; }

        [DataMember]
        public bool? AstroOtarEnable { get; set; }

        [DataMember]
        public int? SecureOperation { get; set; }

        [DataMember]
        public bool? AESEnable { get; set; }

        [DataMember]
        public int? BluetoothDunPeerIpAssignmentType { get; set; }

        [DataMember]
        public bool? BluetoothEnable { get; set; }

        [DataMember]
        public bool? LocationEnable { get; set; }

        [DataMember]
        public bool? P25LocationReporting { get; set; }

        /// <summary>
        /// Unlike their nullable counterparts in APXRadioSummary, these three are plain int and
        /// bool. A template therefore always has a value here, 0 or false until set.
        /// </summary>
        [DataMember]
        public int UserNameDisplayTextSize { get; set; }

        [DataMember]
        public int UserLoginUnitIDTextSize { get; set; }

        [DataMember]
        public bool UserLoginUnitIDEnable { get; set; }

        [DataMember]
        public Guid? LanguagePackUuid { get; set; }

        [DataMember]
        public int? LanguageIndex { get; set; }

        [DataMember]
        public bool? AllowInvalidFrequency { get; set; }

        [DataMember]
        public string RecSetCounts { get; set; }

        [NotMapped]
        [DataMember]
        public int? OwnerAdvKeyType { get; set; }

        [DataMember]
        public string OwnerAdvKeyTypeEncrypt { get; set; }

        [NotMapped]
        [DataMember]
        public int? HomeSystemId { get; set; }

        [DataMember]
        public string HomeSystemIdEncrypt { get; set; }

        [NotMapped]
        [DataMember]
        public int? OwnerWacnId { get; set; }

        [DataMember]
        public string OwnerWacnIdEncrypt { get; set; }

        /// <summary>
        /// This navigation sits alongside LanguagePackUuid and is virtual, so a proxy subclass can
        /// override it.
        /// </summary>
        [DataMember]
        public virtual ASTROLanguagePack ASTROLanguagePack { get; set; }

        [DataMember]
        public virtual List<ASTROVoiceAnnouncement> ASTROVoiceAnnouncements { get; set; }

        /// <summary>
        /// ASTROCACertificates keeps an APXTemplates list of its own, so templates and certificate
        /// packages reference each other. IsReference on both contracts lets the serializer write
        /// that cycle without looping.
        /// </summary>
        [DataMember]
        public virtual List<ASTROCACertificates> ASTROCACertificates { get; set; }

        [DataMember]
        public bool? WiFiEnable { get; set; }

        [DataMember]
        public string WiFiNetworks { get; set; }

        [DataMember]
        public string BluetoothPANNetworkBaseAddress { get; set; }
    }
}
