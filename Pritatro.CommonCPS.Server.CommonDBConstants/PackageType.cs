namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// The package views of the client (093) name five
    /// of the package kinds that the package management deletes (107) their own way; those names
    /// follow at the end as other names of the same members.
    /// </summary>
    public enum PackageType
    {
        UCSUserCodeplugPackage,
        TELTERACustomized,
        TELTERAAstroXL,
        TELTERAMototrbo,
        PBBDPMRCustomized,
        MASL,
        VA_FILE,
        TTS_FILE,
        BS,
        CPS20TTS_FILE,
        LP,
        FW,
        FW_DIR,
        FW_DONT_PARSE,
        WocFile,
        LangPack,
        VA,
        TTSPackage,
        General,
        PCR_Firmware,
        LanguagePack,
        CPS,
        ConventionalFirmware,
        TextToSpeech,
        VoiceAnnouncement,
        BluetoothSensor,
        Pcr_FirmWare,
        Language,
        WoC,
        FIRMWARE,
        LANGUAGE_PACK,
        VOICE_ANNOUNCEMENT,
        BLUETOOTH_SENSOR_FILE,
        CA_CERTIFICATE,
        TEXT_TO_SPEECH,
        WO_CONFIGURATION_FILE,
        PROVISIONING_PACKAGE,
        PCRFirmwareCodeplugPairGroup,
        OMA,
        BS_SENSOR,
        PCR_TEXT_TO_SPEECH_PACKAGE,
        CA_CERTIFICATES,
        LPK,
        TTS,
        RADIO_FIRMWARE,
        TTS_LANGUAGE,
        TTS_VOICE,
        GENERAL_PACKAGE,
        BATTERY_STATUS,
        WOC_PACKAGE,

        Firmware = FIRMWARE,
        BluetoothSensorFile = BLUETOOTH_SENSOR_FILE,
        CACertificate = CA_CERTIFICATE,
        GeneralPackage = GENERAL_PACKAGE,
        WoCConfigurationFile = WO_CONFIGURATION_FILE,
        WoCCFGBLK = WO_CONFIGURATION_FILE,
    }
}
