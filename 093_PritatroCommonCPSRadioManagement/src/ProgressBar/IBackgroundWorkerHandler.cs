using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar
{
    /// <summary>
    /// One step of a progress bar run: its name, the work it does and what it does once that work
    /// ends, handed to a BackgroundWorker by the progress bar service or run in turn by a worker flow.
    /// </summary>
    public interface IBackgroundWorkerHandler
    {
        string Name { get; }

        void DoWork(object sender, DoWorkEventArgs e);

        void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e);
    }
}
