/*
 * Holds the APX-specific part of a codeplug record on top of the Codeplug base type. It is a data
 * contract serialized with IsReference set, so an object reached twice is written once, such as a
 * codeplug and the data profiles that point back to it. Most scalar settings are nullable, which
 * keeps "never set" apart from false or zero, and several come paired with a string property
 * ending in Encrypt. Child data profiles, radio systems, voice announcements, certificates and
 * OTAR profiles hang off it as virtual list properties. The constructor gives each of those lists
 * an empty instance and puts the password fields in a no-password starting state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.DefineAttributes;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public partial class APXCodeplug : Codeplug,
        EntityModel.ICloudRadioCodeplug
    {
        /// <summary>
        /// This runs only when code creates the object with new. DataContractSerializer does not
        /// call constructors, so a deserialized instance can hold null lists for members missing
        /// from the payload, and such instances must not rely on the empty lists set here.
        /// </summary>
        public APXCodeplug()
        {
            APXDataProfiles = new List<APXDataProfile>();
            APXRadioSystems = new List<APXRadioSystem>();

            //needn't initial profile info

            ASTROVoiceAnnouncements = new List<ASTROVoiceAnnouncement>();
            ASTROTTSVoiceAnnouncements = new List<ASTROTTSVoiceAnnouncement>();
            ASTROCACertificates = new List<ASTROCACertificates>();
            APXOtarProfiles = new List<APXOtarProfile>();

            // A new codeplug starts with an empty password, the Disable policy and per-device
            // passwords off, so nothing asks for a password until these values change.
            CodeplugPassword = string.Empty;
            PasswordPolicy = ASTROPasswordPolicy.Disable;
            PasswordPerDevice = false;

        }

        /// <summary>
        /// AskRequired is a nullable flag with AskRequiredEncrypt as a string companion. The same
        /// value-plus-Encrypt pairing recurs for UserPIN, the flash codes, HomeSystemId,
        /// DisableWriteProtect, OwnerAdvKeyType and OwnerWacnId. Nothing in this class keeps a pair
        /// in step, so whoever writes one side must also write the other.
        /// </summary>
        [DataMember]
        public Nullable<bool> AskRequired { get; set; }

        [DataMember]
        public string AskRequiredEncrypt { get; set; }

        [DataMember]
        public string BluetoothDUNSubscriberIP { get; set; }

        [DataMember]
        public string BluetoothDUNPeerIP { get; set; }

        [DataMember]
        public string BluetoothFriendlyName { get; set; }

        [DataMember]
        public Nullable<int> OtarID { get; set; }

        [DataMember]
        public string PeerIP { get; set; }

        /// <summary>
        /// PeerIP_A41818 and SubscriberIP_A41819 are separate members beside PeerIP and
        /// SubscriberIP. Each is serialized on its own, and none is derived from another here.
        /// </summary>
        [DataMember]
        public string PeerIP_A41818 { get; set; }

        [DataMember]
        public string SubscriberIP { get; set; }

        [DataMember]
        public string SubscriberIP_A41819 { get; set; }

        [DataMember]
        public string UserLoginUnitID { get; set; }
        
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string UserPIN { get; set; }

        [DataMember]
        public string UserPINEncrypt { get; set; }

        [DataMember]
        public Nullable<bool> BluetoothEnable { get; set; }

        [DataMember]
        public Nullable<bool> LocationEnable { get; set; }

        [DataMember]
        public Nullable<bool> P25LocationReporting { get; set; }

        [DataMember]
        public string LocationServerIPAddress { get; set; }

        [DataMember]
        public Nullable<bool> DirectLocationRegistration { get; set; }

        [DataMember]
        public Nullable<int> ArsMode { get; set; }

        [DataMember]
        public Nullable<bool> RadioAliasEnable { get; set; }

        [DataMember]
        public Nullable<bool> OtarEnable { get; set; }

        [DataMember]
        public Nullable<bool> AstroOtarEnable { get; set; }

        [DataMember]
        public Nullable<int> SecureOperation { get; set; }

        [DataMember]
        public Nullable<bool> AESEnable { get; set; }

        [DataMember]
        public Nullable<int> BluetoothDunPeerIpAssignmentType { get; set; }

        [DataMember]
        public Nullable<int> UserNameDisplayTextSize { get; set; }

        [DataMember]
        public Nullable<int> UserLoginUnitIDTextSize { get; set; }

        [DataMember]
        public Nullable<bool> UserLoginUnitIDEnable { get; set; }

        [DataMember]
        public string AutomaticRegistrationServerAddress { get; set; }

        [DataMember]
        public string BluetoothPANNetworkBaseAddress { get; set; }

        /// <summary>
        /// The flash codes are raw byte arrays, and a null array stays distinct from an empty one
        /// when the contract is serialized.
        /// </summary>
        [DataMember]
        public byte[] AstroEnableFlashCode { get; set; }

        [DataMember]
        public string AstroEnableFlashCodeEncrypt { get; set; }

        [DataMember]
        public byte[] AstroPurchasedFlashCode { get; set; }

        [DataMember]
        public string AstroPurchasedFlashCodeEncrypt { get; set; }
    
        [DataMember]
        public string AstroSysKeyLog { get; set; }

        [DataMember]
        public Nullable<Guid> FirmwareUuid { get; set; }


        /// <summary>
        /// DataMemberAttribute is the same attribute as DataMember. CompareIgnore also marks
        /// LanguagePackUuid to be skipped by any comparison that honours that attribute, so two
        /// codeplugs that differ only here count as equal there.
        /// </summary>
        [DataMemberAttribute]
        [CompareIgnore]
        public Nullable<Guid> LanguagePackUuid { get; set; }

        [DataMember]
        public Nullable<int> HomeSystemId { get; set; }

        [DataMember]
        public string HomeSystemIdEncrypt { get; set; }


        [DataMember]
        public Nullable<bool> DisableWriteProtect { get; set; }

        [DataMember]
        public string DisableWriteProtectEncrypt { get; set; }

        [DataMember]
        public Nullable<bool> RadioInhibitedTrunking { get; set; }

        [DataMember]
        public Nullable<int> OwnerAdvKeyType { get; set; }

        [DataMember]
        public string OwnerAdvKeyTypeEncrypt { get; set; }

        [DataMember]
        public Nullable<int> OwnerWacnId { get; set; }

        [DataMember]
        public string OwnerWacnIdEncrypt { get; set; }

        [DataMember]
        public Nullable<bool> AllowInvalidFrequency { get; set; }

        [DataMember]
        public string RecSetCounts { get; set; } // string splited by comma -> A40117

        [DataMember]
        public Nullable<int> DisplayTextSize { get; set; }

        [DataMember]
        public string iButtonSerialNumber { get; set; }

        /// <summary>
        /// extended flags define the parameters Bit mask, to instruct the firmware to replace missing parameters for certain radio models. notes: irreversible
        ///  1) follow ART set MODEL_MISMATCH_BYPASS. With the bit on, all parameters including the reversible and non-reversible ones can cross the models already 
        /// 2) host cps doesn’t need to care about this value in different cases, such as RDO needs to edit structure model; A41180
        /// </summary>
        [DataMember]
        public int ExtendedFlags { get; set; }

        /// <summary>
        /// DeviceInfoFields, ExtendedFields, PCIOptionFields and HOptionFields are kept as opaque
        /// strings, and this class does no parsing or validation of them.
        /// </summary>
        [DataMember]
        public string DeviceInfoFields { get; set; }

        [DataMember]
        public string ExtendedFields { get; set; }

        [DataMember]
        public string PCIOptionFields { get; set; }

        [DataMember]
        public string HOptionFields { get; set; }

        /// <summary>
        /// A37178 To indicate one patricular product variant in the CentraCOM’s Radio Catalog that the radio is associated with (i.e. APX8500BA, APX6500BA, APX8500H12FA, APX7500 SA, etc.)
        /// </summary>
        [DataMember]
        public Nullable<int> RadInfoLabtoolProductModelIdentifier_A37178 { get; set; }

        [DataMember]
        public Nullable<bool> IsConventionalOnlyRadio { get; set; }

        [DataMember]
        public string LanguageSetting { get; set; }

        [DataMember]
        public string VASetting { get; set; }

        [DataMember]
        public string CACertificatesSetting { get; set; }

        //VA One Button
        [DataMember]
        public string VAPackageNameLst { get; set; }

        [DataMember]
        public string CACertificatesPackageNameLst { get; set; }

        [DataMember]
        public string LanguagePackageLst { get; set; }

        [DataMember]
        public string LPWarningCode { get; set; }

        /// <summary>
        /// Unlike most settings here, this one is not nullable, so it always holds a policy value;
        /// the constructor sets Disable.
        /// </summary>
        [DataMember]
        public ASTROPasswordPolicy PasswordPolicy { get; set; }

        /// <summary>
        /// ConfiguraitonUsedPCIs, AvailablePCIs and VisiblePCIs are independent strings, and
        /// nothing here checks that one list is contained in another.
        /// </summary>
        [DataMember]
        public string ConfiguraitonUsedPCIs { get; set; }

        [DataMember]
        public string AvailablePCIs { get; set; }

        [DataMember]
        public string VisiblePCIs { get; set; }

        /// <summary>
        /// PSK_ID is a non-nullable short, so it reads 0 when never set, while PSK stays null until
        /// it is assigned.
        /// </summary>
        [DataMember]
        public byte[] PSK { get; set; }

        [DataMember]
        public short PSK_ID { get; set; }

        #region navigator

        /// <summary>
        /// ASTROFirmware and ASTROLanguagePack are object references that sit beside the
        /// FirmwareUuid and LanguagePackUuid scalars. Setting one side here does not update the
        /// other.
        /// </summary>
        [DataMember]
        public virtual ASTROFirmware ASTROFirmware { get; set; }

        /// <summary>
        /// The child lists are virtual so a derived type can override them. APXDataProfile and
        /// APXOtarProfile point back to this codeplug, and the reference-tracking contract on both
        /// sides is what lets that cycle serialize.
        /// </summary>
        [DataMember]
        public virtual List<APXDataProfile> APXDataProfiles { get; set; }

        [DataMember]
        public virtual List<APXRadioSystem> APXRadioSystems { get; set; }

        [DataMember]
        public virtual ASTROLanguagePack ASTROLanguagePack { get; set; }

        [DataMember]
        public virtual List<ASTROVoiceAnnouncement> ASTROVoiceAnnouncements { get; set; }

        [DataMember]
        public virtual List<ASTROTTSVoiceAnnouncement> ASTROTTSVoiceAnnouncements { get; set; }

        [DataMember]
        public virtual List<ASTROCACertificates> ASTROCACertificates { get; set; }

        [DataMember]
        public virtual List<APXOtarProfile> APXOtarProfiles { get; set; }

        //ASTROTTS
        [DataMember]
        public string VAAstroTtsPackageNameLst { get; set; }

        [DataMember]
        public string VAAstroTtsSetting { get; set; }

        #endregion //navigator

    }
}
