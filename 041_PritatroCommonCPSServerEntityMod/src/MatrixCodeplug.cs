/*
 * Extends Codeplug with the radio-specific settings that are carried across the service boundary.
 * These cover identity (RadioId, CAI, FiveToneId), password policy, IP and port settings, firmware
 * and language data, WAVE credentials, link and DMR3 controller settings, and eight child
 * collections. The constructor and the OnDeserializing hook both create empty lists, so the
 * collections a caller touches start out non-null. With IsReference set, a shared child object
 * serializes once and is referenced after that.
 */
using System.Collections.Generic;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DefineAttributes;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// MatrixCodeplug inherit from Codeplug.
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class MatrixCodeplug : Codeplug, ICloudRadioCodeplug
    {
        /// <summary>
        /// Every child list starts empty, so callers can call Add without a null check. The
        /// password fields start as the ZeroTap policy, an empty password and a shared (not
        /// per-device) password.
        /// </summary>
        public MatrixCodeplug()
        {
            PCRLanguagePacks = new List<PCRLanguagePack>();
            PCRVoiceAnnouncements = new List<PCRVoiceAnnouncement>();
            PCRTextToSpeechs = new List<PCRTextToSpeech>();
            PCRRadioSystems = new List<PCRRadioSystem>();
            PCRSiteSelections = new List<PCRSiteSelection>();
            PCRDeviceCertificates = new List<PCRDeviceCertificate>();
            PCRBluetoothSensorFiles = new List<PCRBluetoothSensorFile>();
            WoCConfigFiles = new List<WoCConfigFile>();

            PasswordPolicy = CommonDBConstants.PCRPasswordPolicy.ZeroTap;
            CodeplugPassword = "";
            PasswordPerDevice = false;
        }

        /// <summary>
        /// RadioId. it should be int type. CAI + RadioId.
        /// </summary>
        [DataMember]
        public int? RadioId { get; set; }

        /// <summary>
        /// Nullable like RadioId, so either part can be absent on its own.
        /// </summary>
        [DataMember]
        public int? CAI { get; set; }

        /// <summary>
        /// FiveTone Id.
        /// </summary>
        [DataMember]
        public string FiveToneId { get; set; }

        /// <summary>
        /// Password Policy: ZeroTap, OneTap, TwoTap.
        /// </summary>
        [DataMember]
        public CommonDBConstants.PCRPasswordPolicy PasswordPolicy { get; set; }

        /// <summary>
        /// Max Attempts
        /// </summary>
        [DataMember]
        public int? MaxAttempts { get; set; }

        /// <summary>
        /// SubscriberIP
        /// </summary>
        [DataMember]
        public string SubscriberIP { get; set; }

        /// <summary>
        /// SubscriberPort
        /// </summary>
        [DataMember]
        public int? SubscriberPort { get; set; }

        /// <summary>
        /// AccessoryIP
        /// </summary>
        [DataMember]
        public string AccessoryIP { get; set; }

        /// <summary>
        /// Is BluetoothEnable
        /// </summary>
        [DataMember]
        public bool? BluetoothEnable { get; set; }


        /// <summary>
        /// FirmwareCodeplugPair Id.
        /// </summary>
        [DataMember]
        public Guid? FirmwareCodeplugPairUuid { get; set; }

        [DataMember]
        public int? LanguagePackFamily { get; set; }

        /// <summary>
        /// Kept nullable, so "not set" is distinct from false.
        /// </summary>
        [DataMember]
        public bool? RadioIdCAIEanble { get; set; }

        /// <summary>
        /// The WAVE credential strings are plain serialized members. Only WAVEUSEREditable is
        /// nullable, and WaveOnCloudFileUpload is a non-nullable bool that defaults to false.
        /// </summary>
        [DataMember]
        public string WAVEUSERID { get; set; }
        [DataMember]
        public string WAVEACTIVATIONCODE { get; set; }
        [DataMember]
        public string WAVEUSERPASSWORD { get; set; }
        [DataMember]
        public bool? WAVEUSEREditable { get; set; }
        [DataMember]
        public bool WaveOnCloudFileUpload { get; set; }

        /// <summary>
        /// FirmwareType is a string here, while MatrixConfiguration.FirmwareType is an int.
        /// Converting between the two needs explicit handling.
        /// </summary>
        [DataMember]
        public string FirmwareType { get; set; }

        [DataMember]
        public string FirmwareDTPEnable { get; set; }

        [DataMember]
        public string SecondaryPackageVersion { get; set; }

        [DataMember]
        public string DeviceInfoFields { get; set; }

        [DataMember]
        public string ExtendedFields { get; set; }

        /// <summary>
        /// Marked CompareIgnore, so any comparison driven by that attribute skips LanguageSetting.
        /// </summary>
        [DataMember]
        [CompareIgnore]
        public string LanguageSetting { get; set; }

        [DataMember]
        public string VAPackageNameLst { get; set; }

        [DataMember]
        public string LanguagePackageLst { get; set; }

        [DataMember]
        public string VASetting { get; set; }

        [DataMember]
        public string TTSSetting { get; set; }

        [DataMember]
        public bool IsNA25KhzModel { get; set; }

        /// <summary>
        /// This count is stored on its own. Nothing in this class keeps it in step with
        /// PCRDeviceCertificates.Count.
        /// </summary>
        [DataMember]
        public int PCRDeviceCertificatesCount { get; set; }

        /// <summary>
        /// Nullable, so a codeplug can have no link type.
        /// </summary>
        [DataMember]
        public CommonDBConstants.LinkType? LinkType { get; set; }

        [DataMember]
        public string MasterIP { get; set; }

        [DataMember]
        public string MasterUDPPort { get; set; }

        [DataMember]
        public string AuthenticationKey { get; set; }

        [DataMember]
        public string DMR3ControllerIP { get; set; }

        [DataMember]
        public string DMR3ControllerUDPPort { get; set; }

        [DataMember]
        public string DMR3NetworkID { get; set; }

        /// <summary>
        /// The firmware/codeplug pair object sits next to the FirmwareCodeplugPairUuid value.
        /// Nothing here checks that the two agree.
        /// </summary>
        [DataMember]
        public virtual PCRFirmwareCodeplugPair PCRFirmwareCodeplugPair { get; set; }

        [DataMember]
        public virtual List<PCRLanguagePack> PCRLanguagePacks { get; set; }

        [DataMember]
        public virtual List<PCRDeviceCertificate> PCRDeviceCertificates { get; set; }

        [DataMember]
        public virtual List<PCRVoiceAnnouncement> PCRVoiceAnnouncements { get; set; }

        [DataMember]
        public virtual List<PCRTextToSpeech> PCRTextToSpeechs { get; set; }

        [DataMember]
        public virtual List<PCRBluetoothSensorFile> PCRBluetoothSensorFiles { get; set; }

        [DataMember]
        public virtual List<WoCConfigFile> WoCConfigFiles { get; set; }

        [DataMember]
        public virtual List<PCRRadioSystem> PCRRadioSystems { get; set; }

        [DataMember]
        public virtual List<PCRSiteSelection> PCRSiteSelections { get; set; }

        /// <summary>
        /// Like LanguageSetting, SMADate is excluded from comparisons that honour CompareIgnore.
        /// </summary>
        [DataMember]
        [CompareIgnore]
        public byte? SMADate { get; set; }

        [DataMember]
        public string CallerAlias { get; set; }
        [DataMember]
        public string RadioPrimaryMDCID { get; set; }

        /// <summary>
        /// The data-contract serializer does not run the constructor, so this hook runs before
        /// members are read and creates five of the lists. Any list present in the payload then
        /// replaces its empty one. The language pack, voice announcement and text-to-speech lists
        /// are not created here.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            PCRRadioSystems = new List<PCRRadioSystem>();
            PCRSiteSelections = new List<PCRSiteSelection>();
            PCRDeviceCertificates = new List<PCRDeviceCertificate>();
            PCRBluetoothSensorFiles = new List<PCRBluetoothSensorFile>();
            WoCConfigFiles = new List<WoCConfigFile>();
        }
    }
}
