namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// The stage a device operation reports with its progress (IOperationServiceEvent.OnProgress,
    /// the sequence managers' progress indicator). Numbered in order.
    /// </summary>
    public enum ProgressStatus
    {
        DataReading,
        DataReadingCompleted,
        DataWriting,
        DataWritingCompleted,
        DeviceSuccess,
        DownloadAppImageFile,
        Erasing,
        FirmwareFileWriting,
        LPWriting,
        LPWritingCompleted,
        PDTCodePlugFlashInProgress,
        PDTDigitalSignalProcessingInProgress,
        PDTFileSystemEraseInProgress,
        PDTFirmwareFlashInProgress,
        PDTGlobalPositioningSystemProcessingInProgress,
        RadioImageFileWritingCompleted,
        ReadComplete,
        Reading,
        ReadingCPFromRadio,
        UpdatingLP,
        UpdatingSensorSetting,
        UpdatingTTS,
        UpdatingVA,
        UpgradeAppImageFile,
        UpgradeOS,
        Writing,
        WritingCPToRadio,
    }
}
