/*
 * Configuration, PbaToProgram and RadioArchiveInfo can be set, so they are state a programming run
 * fills in. The backup, both background worker handlers and the synchronization context are
 * read-only. ValidateAndPrepare takes the ProgramDeviceContext and reports success as a bool.
 */
using System.Threading;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

    /// <summary>
    /// Programs a configuration into a device: what its workers read and fill in on the way.
    /// </summary>
    public interface IProgramDeviceHandler : IDeviceCommunicationHandler
    {
        Configuration Configuration { get; set; }

        /// <summary>
        /// This is the PbaObject to write. PbaFromRadio, inherited from the communication handler,
        /// holds what was read.
        /// </summary>
        PbaObject PbaToProgram { get; set; }

        ArchiveInfo RadioArchiveInfo { get; set; }

        IConfigurationBackup ConfigurationBackup { get; }

        IBackgroundWorkerHandler CommunicateReadCodeplugWorker { get; }

        IBackgroundWorkerHandler ValidateWorker { get; }

        SynchronizationContext SyncContext { get; }

        bool ValidateAndPrepare(ProgramDeviceContext context);
    }
}
