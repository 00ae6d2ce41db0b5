/*
 * Defines a flat, serializable summary row for one APX radio, extending RadioSummary with
 * APX-specific settings. Each property carries a SummaryFieldDefinition that pairs it with a field
 * name and the entity type that field belongs to. Most pairings name APXCodeplug, a few name
 * APXRadio, and one names ReadWriteJob. Several settings appear twice: a value property marked
 * NotMapped, and a mapped string property with the same name plus Encrypt, so only the string form
 * is bound to storage while both travel in the data contract. Every member is a plain
 * auto-property with no logic or validation.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Serializable permits binary serialization. DataContract with IsReference set makes the data
    /// contract serializer write each object once and refer back to it wherever it recurs, so
    /// graphs with shared or circular references can round-trip. Only DataMember members join that
    /// contract, and every property declared in this class is one.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class APXRadioSummary : RadioSummary
    {
        /// <summary>
        /// NotMapped keeps this value out of the database mapping. AskRequiredEncrypt below is the
        /// mapped string for the same setting, so a value set only here is not saved with the
        /// entity.
        /// </summary>
        [NotMapped]
        [DataMember]
        [SummaryFieldDefinition("AskRequired", typeof(APXCodeplug))]
        public bool? AskRequired { get; set; }

        [DataMember]
        [SummaryFieldDefinition("AskRequiredEncrypt", typeof(APXCodeplug))]
        public string AskRequiredEncrypt { get; set; }

        [DataMember]
        [SummaryFieldDefinition("BluetoothDUNSubscriberIP", typeof(APXCodeplug))]
        public string BluetoothDUNSubscriberIP { get; set; }

        [DataMember]
        [SummaryFieldDefinition("BluetoothDUNPeerIP", typeof(APXCodeplug))]
        public string BluetoothDUNPeerIP { get; set; }

        [DataMember]
        [SummaryFieldDefinition("BluetoothFriendlyName", typeof(APXCodeplug))]
        public string BluetoothFriendlyName { get; set; }

        /// <summary>
        /// OtarID and the other int? and bool? settings in this class can hold null, which stays
        /// distinct from 0 or false when a field was never assigned.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("OtarID", typeof(APXCodeplug))]
        public int? OtarID { get; set; }

        [DataMember]
        [SummaryFieldDefinition("PeerIP", typeof(APXCodeplug))]
        public string PeerIP { get; set; }

        [DataMember]
        [SummaryFieldDefinition("SubscriberIP", typeof(APXCodeplug))]
        public string SubscriberIP { get; set; }

        [DataMember]
        [SummaryFieldDefinition("UserLoginUnitID", typeof(APXCodeplug))]
        public string UserLoginUnitID { get; set; }

        [DataMember]
        [SummaryFieldDefinition("UserName", typeof(APXCodeplug))]
        public string UserName { get; set; }

        /// <summary>
        /// UserPIN follows the same split as AskRequired: this plain string is excluded from
        /// mapping, while UserPINEncrypt is the column-backed companion.
        /// </summary>
        [NotMapped]
        [DataMember]
        [SummaryFieldDefinition("UserPIN", typeof(APXCodeplug))]
        public string UserPIN { get; set; }

        [DataMember]
        [SummaryFieldDefinition("UserPINEncrypt", typeof(APXCodeplug))]
        public string UserPINEncrypt { get; set; }

        [DataMember]
        [SummaryFieldDefinition("BluetoothEnable", typeof(APXCodeplug))]
        public bool? BluetoothEnable { get; set; }

        [DataMember]
        [SummaryFieldDefinition("LocationEnable", typeof(APXCodeplug))]
        public bool? LocationEnable { get; set; }

        [DataMember]
        [SummaryFieldDefinition("P25LocationReporting", typeof(APXCodeplug))]
        public bool? P25LocationReporting { get; set; }

        [DataMember]
        [SummaryFieldDefinition("ArsMode", typeof(APXCodeplug))]
        public int? ArsMode { get; set; }

        [DataMember]
        [SummaryFieldDefinition("DirectLocationRegistration", typeof(APXCodeplug))]
        public bool? DirectLocationRegistration { get; set; }

        [DataMember]
        [SummaryFieldDefinition("LocationServerIPAddress", typeof(APXCodeplug))]
        public string LocationServerIPAddress { get; set; }

        [DataMember]
        [SummaryFieldDefinition("BluetoothPANNetworkBaseAddress", typeof(APXCodeplug))]
        public string BluetoothPANNetworkBaseAddress { get; set; }

        [DataMember]
        [SummaryFieldDefinition("RadioAliasEnable", typeof(APXCodeplug))]
        public bool? RadioAliasEnable { get; set; }

        [DataMember]
        [SummaryFieldDefinition("OtarEnable", typeof(APXCodeplug))]
        public bool? OtarEnable { get; set; }

        [DataMember]
        [SummaryFieldDefinition("AstroOtarEnable", typeof(APXCodeplug))]
        public bool? AstroOtarEnable { get; set; }

        [DataMember]
        [SummaryFieldDefinition("SecureOperation", typeof(APXCodeplug))]
        public int? SecureOperation { get; set; }

        [DataMember]
        [SummaryFieldDefinition("AESEnable", typeof(APXCodeplug))]
        public bool? AESEnable { get; set; }

        [DataMember]
        [SummaryFieldDefinition("BluetoothDunPeerIpAssignmentType", typeof(APXCodeplug))]
        public int? BluetoothDunPeerIpAssignmentType { get; set; }

        [DataMember]
        [SummaryFieldDefinition("UserNameDisplayTextSize", typeof(APXCodeplug))]
        public int? UserNameDisplayTextSize { get; set; }

        [DataMember]
        [SummaryFieldDefinition("UserLoginUnitIDTextSize", typeof(APXCodeplug))]
        public int? UserLoginUnitIDTextSize { get; set; }

        [DataMember]
        [SummaryFieldDefinition("UserLoginUnitIDEnable", typeof(APXCodeplug))]
        public bool? UserLoginUnitIDEnable { get; set; }

        [DataMember]
        [SummaryFieldDefinition("AutomaticRegistrationServerAddress", typeof(APXCodeplug))]
        public string AutomaticRegistrationServerAddress { get; set; }

        /// <summary>
        /// The byte array itself is NotMapped, and its Encrypt companion is a string. As a result,
        /// the raw bytes never map to a column through this entity; only the string does.
        /// </summary>
        [NotMapped]
        [DataMember]
        [SummaryFieldDefinition("AstroEnableFlashCode", typeof(APXCodeplug))]
        public byte[] AstroEnableFlashCode { get; set; }

        [DataMember]
        [SummaryFieldDefinition("AstroEnableFlashCodeEncrypt", typeof(APXCodeplug))]
        public string AstroEnableFlashCodeEncrypt { get; set; }

        /// <summary>
        /// AstroPurchasedFlashCode repeats the pattern of AstroEnableFlashCode: unmapped bytes
        /// paired with a mapped string.
        /// </summary>
        [NotMapped]
        [DataMember]
        [SummaryFieldDefinition("AstroPurchasedFlashCode", typeof(APXCodeplug))]
        public byte[] AstroPurchasedFlashCode { get; set; }

        [DataMember]
        [SummaryFieldDefinition("AstroPurchasedFlashCodeEncrypt", typeof(APXCodeplug))]
        public string AstroPurchasedFlashCodeEncrypt { get; set; }

        /// <summary>
        /// ForeignIP is paired with APXRadio rather than APXCodeplug. APXRadioType, the
        /// MaceSecureHardware properties and Provisioned further down share this pairing.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("ForeignIP", typeof(APXRadio))]
        public string ForeignIP { get; set; }

        [DataMember]
        [SummaryFieldDefinition("ExtendedFlags", typeof(APXCodeplug))]
        public int? ExtendedFlags { get; set; }

        /// <summary>
        /// OwnerAdvKeyType, HomeSystemId and OwnerWacnId all share one shape: an unmapped int? plus
        /// a mapped Encrypt string. The integer form is therefore never stored directly through
        /// this class.
        /// </summary>
        [NotMapped]
        [DataMember]
        [SummaryFieldDefinition("OwnerAdvKeyType", typeof(APXCodeplug))]
        public int? OwnerAdvKeyType { get; set; }

        [DataMember]
        [SummaryFieldDefinition("OwnerAdvKeyTypeEncrypt", typeof(APXCodeplug))]
        public string OwnerAdvKeyTypeEncrypt { get; set; }

        [NotMapped]
        [DataMember]
        [SummaryFieldDefinition("HomeSystemId", typeof(APXCodeplug))]
        public int? HomeSystemId { get; set; }

        [DataMember]
        [SummaryFieldDefinition("HomeSystemIdEncrypt", typeof(APXCodeplug))]
        public string HomeSystemIdEncrypt { get; set; }

        [NotMapped]
        [DataMember]
        [SummaryFieldDefinition("OwnerWacnId", typeof(APXCodeplug))]
        public int? OwnerWacnId { get; set; }

        [DataMember]
        [SummaryFieldDefinition("OwnerWacnIdEncrypt", typeof(APXCodeplug))]
        public string OwnerWacnIdEncrypt { get; set; }

        /// <summary>
        /// GroupDataJobId is the only property here whose definition names ReadWriteJob.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("GroupDataJobId", typeof(ReadWriteJob))]
        public int? GroupDataJobId { get; set; }

        /// <summary>
        /// DisableWriteProtect is another unmapped bool? whose stored form is the
        /// DisableWriteProtectEncrypt string that follows.
        /// </summary>
        [NotMapped]
        [DataMember]
        [SummaryFieldDefinition("DisableWriteProtect", typeof(APXCodeplug))]
        public bool? DisableWriteProtect { get; set; }

        [DataMember]
        [SummaryFieldDefinition("DisableWriteProtectEncrypt", typeof(APXCodeplug))]
        public string DisableWriteProtectEncrypt { get; set; }

        /// <summary>
        /// The property shares its name with its enum type. C# resolves the bare name to the type
        /// or the property depending on where it appears.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("APXRadioType", typeof(APXRadio))]
        public APXRadioType? APXRadioType { get; set; }

        /// <summary>
        /// PeerIP_A41818 and SubscriberIP_A41819 carry definition names of their own, separate from
        /// PeerIP and SubscriberIP above. The two pairs are therefore independent values.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("PeerIP_A41818", typeof(APXCodeplug))]
        public string PeerIP_A41818 { get; set; }

        [DataMember]
        [SummaryFieldDefinition("SubscriberIP_A41819", typeof(APXCodeplug))]
        public string SubscriberIP_A41819 { get; set; }

        [DataMember]
        [SummaryFieldDefinition("LanguageSetting", typeof(APXCodeplug))]
        public string LanguageSetting { get; set; }

        [DataMember]
        [SummaryFieldDefinition("VASetting", typeof(APXCodeplug))]
        public string VASetting { get; set; }

        [DataMember]
        [SummaryFieldDefinition("LPWarningCode", typeof(APXCodeplug))]
        public string LPWarningCode { get; set; }

        [DataMember]
        [SummaryFieldDefinition("DeviceInfoFields", typeof(APXCodeplug))]
        public string DeviceInfoFields { get; set; }

        [DataMember]
        [SummaryFieldDefinition("PasswordPolicy", typeof(APXCodeplug))]
        public ASTROPasswordPolicy PasswordPolicy { get; set; }

        [DataMember]
        [SummaryFieldDefinition("CodeplugPassword", typeof(APXCodeplug))]
        public string CodeplugPassword { get; set; }

        [DataMember]
        [SummaryFieldDefinition("AvailablePCIs", typeof(APXCodeplug))]
        public string AvailablePCIs { get; set; }

        [DataMember]
        [SummaryFieldDefinition("ConfiguraitonUsedPCIs", typeof(APXCodeplug))]
        public string ConfiguraitonUsedPCIs { get; set; }

        [DataMember]
        [SummaryFieldDefinition("VisiblePCIs", typeof(APXCodeplug))]
        public string VisiblePCIs { get; set; }

        /// <summary>
        /// MaceSecureHardwareType is unmapped with a mapped Encrypt companion.
        /// MaceSecureHardwareVersion below is also NotMapped but has no companion, so it reaches no
        /// column through this entity.
        /// </summary>
        [NotMapped]
        [DataMember]
        [SummaryFieldDefinition("MaceSecureHardwareType", typeof(APXRadio))]
        public string MaceSecureHardwareType { get; set; }

        [DataMember]
        [SummaryFieldDefinition("MaceSecureHardwareTypeEncrypt", typeof(APXRadio))]
        public string MaceSecureHardwareTypeEncrypt { get; set; }

        [NotMapped]
        [DataMember]
        [SummaryFieldDefinition("MaceSecureHardwareVersion", typeof(APXRadio))]
        public string MaceSecureHardwareVersion { get; set; }

        /// <summary>
        /// Provisioned is a plain bool, unlike most flags in this class, so it can't be null and
        /// reads false until set.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("Provisioned", typeof(APXRadio))]
        public bool Provisioned { get; set; }

    }
}
