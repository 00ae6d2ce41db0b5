using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Shows that a long operation is running: a progress bar that runs without end while it is
    /// visible.
    /// </summary>
    public class RMWaitingIndicator : ProgressBar
    {
        public RMWaitingIndicator()
        {
            IsIndeterminate = true;
        }

        /// <summary>Runs the indicator again after Stop.</summary>
        public void Start()
        {
            IsIndeterminate = true;
        }

        /// <summary>Halts the indicator; it stays where it is laid out.</summary>
        public void Stop()
        {
            IsIndeterminate = false;
        }
    }
}
