using System;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Operation codes of the RCMP messages (one byte; the reply carries the code with bit 7 set).
    /// Ddilt is the code of the preset CSD message that AstroIshSequenceManager sends; the others
    /// are numbered in order.
    /// </summary>
    public enum RcmpOpCode : byte
    {
        ReadRadioKey = 0x01,
        Ddilt = 0x02,
        UnlockSecurity = 0x03,
        IshUnlockPartition = 0x04,
        ReadWriteModelNumber = 0x05,
        ReadWriteSerialNumber = 0x06,
        ReadUUID = 0x07,
        VersionInformation = 0x08,
        RadioStatus = 0x09,
        EraseFlash = 0x0A,
        WriteMemory = 0x0B,
        ProgramMode = 0x0C,
        IshReadItem = 0x0D,
        IshWriteItem = 0x0E,
    }

    /// <summary>
    /// Operation codes of the XCMP messages (two bytes, sent high byte first, so the first byte
    /// of an XCMP message is 0x00 and never an RCMP code; the reply carries the code with bit 15
    /// set). Numbered in order.
    /// </summary>
    public enum XcmpOpCode : ushort
    {
        SuperBundle = 0x0001,
        RadioUpdateControl = 0x0002,
        PsdtAccess = 0x0003,
        ComponentSession = 0x0004,
        ComponentRead = 0x0005,
        FileRead = 0x0006,
        FileWrite = 0x0007,
        FileList = 0x0008,
        FileDelete = 0x0009,
        FreeSpace = 0x000A,
        FirmwareDownloadConfig = 0x000B,
    }

    /// <summary>
    /// What RcmpVersionInformation asks for. The host, DSP, MACE, codeplug and PSDT kinds take the
    /// version type bytes of ASTRODefinitions; the others are numbered in order.
    /// </summary>
    public enum VersionInfoType : byte
    {
        FirmwareVersionInformation = ASTRODefinitions.HOST_VER_TYPE,
        PendingBbfVersionInformation = 0x01,
        CodeplugSessionID = 0x02,
        BackboneFirmwareVersionInformation = 0x03,
        OptionBoardTuneVersionInformation = 0x04,
        OptionBoardBootloaderVersionInformation = 0x05,
        OptionBoardName = 0x06,
        OptionBoardHardwareTypeInformation = 0x07,
        OptionBoardHardwareVersionInformation = 0x08,
        OptionBoardFlashImageVersion = 0x09,
        OptionBoardFlashImageType = 0x0A,
        ConsoletteHardwareType = 0x0B,
        ConsoletteHardwareVersionInformation = 0x0C,
        SecurityModuleHardwareType = 0x0D,
        SecurityModuleHardwareVersion = 0x0E,
        OptionBoardDspVersionInformation = ASTRODefinitions.DSP_VER_TYPE,
        OptionBoardFlashVersionInformation = ASTRODefinitions.MACE_VER_TYPE,
        RadioCodeplug = ASTRODefinitions.CPG_VER_TYPE,
        PersonalitySoftware = ASTRODefinitions.PSDT_VER_TYPE,
    }

    public enum SerialNumberOperationType : byte
    {
        ReadSerialNumberChars,
        ReadEncryptedSerialNumber,
    }

    public enum RadioStatusCondition : byte
    {
        DefaultGatewayNetworkAttachmentValue,
    }

    /// <summary>
    /// The radio's gateway network attachment preference (first status byte of
    /// RadioStatusCondition.DefaultGatewayNetworkAttachmentValue); any other value means networked.
    /// </summary>
    public enum NetworkAttachmentValue : byte
    {
        Internal,
        NotAvailable,
    }

    /// <summary>
    /// Actions of XcmpRadioUpdateControl. 1 reads the active partition (GetActivePartition(1)) and
    /// 5 applies an update (ValidateUpdate); the others are numbered in order.
    /// </summary>
    public enum UpdateControlAction : byte
    {
        Query = 0x00,
        GET_ACTIVE_REGION = 0x01,
        GET_BACKGROUND_ERASER_STATUS = 0x02,
        QueryBackgroundEraserState = GET_BACKGROUND_ERASER_STATUS,
        TriggerDecompression = 0x03,
    }

    /// <summary>
    /// Image kinds named with UpdateControlAction.TriggerDecompression.
    /// </summary>
    public enum ReprogramType : byte
    {
        AppCode,
    }

    public enum PsdtAccessAction : byte
    {
        GET_REGION_ADDRESS,
        COPY_REGION,
        Copy = COPY_REGION,
        Unlock,
        Lock,
    }

    /// <summary>
    /// Flags of XcmpComponentSession. The sequence managers also send the raw values 1 (close a
    /// read), 32 (close a write) and 1024 (radio management, combined as 1025 and 1056); the named
    /// flags take the next bits in order.
    /// </summary>
    [Flags]
    public enum ComponentSessionOperation : ushort
    {
        ReadFullCodeplug = 1 << 1,
        ReadArchiveCodeplug = 1 << 2,
        UpdateArchiveDatbase = 1 << 3,
    }
}

namespace Pritatro.Common.Communication.Rcmp.XcmpComponentRead
{
    /// <summary>
    /// Which component file XcmpComponentRead describes.
    /// </summary>
    public enum ComponentType : byte
    {
        Remote,
    }
}
