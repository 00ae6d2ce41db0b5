using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

    /// <summary>
    /// Writes a configuration to a device, keeping a backup of what the device held.
    /// </summary>
    public interface IWriteDeviceHandler : IProgramDeviceHandler
    {
        Configuration BackupConfigruation { get; set; }

        IBackgroundWorkerHandler BackupWorker { get; }

        Configuration ExecuteProgramming();
    }
}
