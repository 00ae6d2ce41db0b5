using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar
{
    /// <summary>
    /// One queued step of a progress run: its dialog context and the work it starts.
    /// </summary>
    public interface IBackgroundWorkerItem
    {
        string Name { get; }

        CpsProgressContext ProgressContext { get; }

        System.Guid Identifier { get; }

        void RunWorker();
    }
}
