using System.Threading;
using WixToolset.BootstrapperApplicationApi;

namespace Bootstrapper.Shared.EventArgs
{
    /// <summary>
    /// Carries the restart warning message and passes the decision back to the UI thread blocking the engine thread.
    /// </summary>
    public class RestartPromptEventArgs : System.EventArgs
    {
        public RestartPromptEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }

        /// <summary>
        /// Defaults to Abort, so if the UI sets the event without choosing a result, the restart is
        /// declined.
        /// </summary>
        public Result Result { get; set; } = Result.Abort;

        /// <summary>
        /// The engine thread waits on this event until the UI sets it; if it is never signalled,
        /// the engine stays blocked. The handle is not disposed here.
        /// </summary>
        public ManualResetEvent SignalEvent { get; } = new ManualResetEvent(false);
    }
}
