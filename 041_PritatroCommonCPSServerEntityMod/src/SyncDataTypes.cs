namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// The kinds of data a sync carries. Every caller imports the entity model, not all import the
    /// constants, so it lives here. No caller, comment or data shows their numbers, so the members
    /// are numbered in the order their first users come in the build order.
    /// </summary>
    public enum SyncDataTypes
    {
        PCRKeySets,
        LanguagePackData,
        TextToSpeechData,
        VoiceAnnouncementData,
        AstroTtsVoiceAnnouncementData,
        ApkApplicationData,
        AstroTTSAnncsData,
        CACertificatesData,
        FNERadioSystemData,
        PrivateCallReceivedBtSensorData,
        PrivateCallReceivedDeviceCertificateData,
        PrivateCallReceivedData,
        Codeplug,
        Radio,
        APXRadioSystem,
        APXDataProfile,
        TELTERAApplicationShortcutData,
        PCRKey,
        PCRRadioSystem,
        PCRPCRSiteSelection,
        FNE,
        Zone,
        PCRDeviceCertificates,
        PCRBluetoothSensorData,
        WoCConfigFileData,
        WoCConfigFile,
        GeneralData,
        UUID,
        Com_Important,
        RECORD,
        DPROFILE,
    }
}
