namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// The operation a session with a device is opened for. Nothing shows the numbers, so the
    /// members are numbered in order.
    /// </summary>
    public enum RadioOperation
    {
        None,
        Read,
        Write,
        ReadRadio,
        WriteRadio,
        ReadRadioInfo,
        ReadCodeplug,
        WriteCodeplug,
        UpdateCodeplug,
        ReadUpdate,
        CodeplugOperationRead,
        CodeplugOperationWrite,
        CodeplugOperationTune,
        ReadWriteAllConfigBlocks,
        Program,
        Deploy,
        FlashUpdate,
        RadioUpgrade,
        MdrUpdating,
        Relock,
        ConfigArchive,
        Miscellaneous,
        RadioManagementOperationResetAdvancedFeatures,
        CPS_Device_License_Activate,
    }

    /// <summary>
    /// The programming state a sequence manager reports to a device
    /// (UpdateProgrammingStatus). No caller names a state.
    /// </summary>
    public enum ProgrammingStatus
    {
    }

    /// <summary>
    /// Receives the progress (0 to 1) of a device operation.
    /// </summary>
    public interface IProgressIndicator
    {
        ProgressStatus CurrentStatus { get; }

        void UpdateProgress(double progress);

        void UpdateProgress(double progress, ProgressStatus status);

        /// <summary>
        /// The progress last reported, from 0 to 1.
        /// </summary>
        double CurrentProgress { get; }

        /// <summary>
        /// Maps the progress reported from now on (0 to 1) into the range start..end (in percent)
        /// of the whole job.
        /// </summary>
        void SetCurrentScope(int start, int end);
    }
}
