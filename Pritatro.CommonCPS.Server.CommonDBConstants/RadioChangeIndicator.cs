using System;

namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// What has changed on a radio since it was last programmed (RadioBase.UIChangeIndicator),
    /// one bit each. The values are those the change indicator converter gives in its comments;
    /// Codeplug, Firmware and VoiceAnnouncement take the bits before LanguagePack in order, and
    /// PBAUpdate and Unknown, which nothing numbers, the bits after WoCConfigFile.
    /// </summary>
    [Flags]
    public enum RadioChangeIndicator
    {
        Codeplug = 0x00000001,
        Firmware = 0x00000002,
        VoiceAnnouncement = 0x00000004,
        LanguagePack = 0x00000008,
        ASTROFlashCode = 0x00000010,
        PCRLicense = 0x00000020,
        ProvisioningPackage = 0x00000080,
        APKApplication = 0x00000100,
        TELTERALicense = 0x00000200,
        TextToSpeech = 0x00000400,
        TELTERAHomeSet = 0x00000800,
        Certificate = 0x00001000,
        BluetoothSensorFile = 0x00002000,
        WoCConfigFile = 0x00004000,
        PBAUpdate = 0x00008000,
        Unknown = 0x00010000,
    }
}
