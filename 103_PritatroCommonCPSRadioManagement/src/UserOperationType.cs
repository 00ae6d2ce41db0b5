namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The user operation a password prompt, progress or log entry is for. Numbered in order of
    /// first use. Where commands set an operation under one name and the text converter reads it
    /// under another (READ/Read, WRITE/Write, Recover/Recovery, ImportVA/ImportVoiceAnnmt,
    /// LogSetting/SetLog, DeviceLicenseRecovery/RecoverDeviceLicense), the second name is an alias;
    /// the log setting dialog saves its hide choice as LogSetting, read as ShowUploadLogSuggestion.
    /// </summary>
    public enum UserOperationType
    {
        Open,
        Read,
        Write,
        Clone,
        WriteCloneBackward,
        Update,
        Recovery,
        RegisterLicense,
        Activate,
        ImportVoiceAnnmt,
        SetLog,
        Disclaimer,
        DoProgram,
        DoCpsUpdate,
        RecoverDeviceLicense,
        ArchiveOpen,
        ArchiveSave,
        UpgradeRadio,
        COMMUNICATIONS_UPDATE,
        Writing,
        OfflineActivateLicense,
        CheckCommunication,
        Program,
        UpdateOS,
        CpsUpdateRadioFeature,
        CpsClonePc,
        READ = Read,
        WRITE = Write,
        Recover = Recovery,
        ImportVA = ImportVoiceAnnmt,
        LogSetting = SetLog,
        ShowUploadLogSuggestion = SetLog,
        DeviceLicenseRecovery = RecoverDeviceLicense,
    }
}
