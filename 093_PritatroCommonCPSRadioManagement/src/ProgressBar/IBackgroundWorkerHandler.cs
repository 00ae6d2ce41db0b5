using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar
{
    /// <summary>
    /// A named worker step whose handlers the progress bar service queues.
    /// </summary>
    public interface IBackgroundWorkerHandler
    {
        string Name { get; }

        void DoWork(object sender, DoWorkEventArgs e);

        void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e);
    }
}
