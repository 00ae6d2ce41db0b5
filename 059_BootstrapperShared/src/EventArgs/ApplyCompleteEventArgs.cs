/*
 * Read-only result of an apply pass: whether it succeeded, whether a restart is needed, and an
 * optional error message.
 */
using WixToolset.BootstrapperApplicationApi;

namespace Bootstrapper.Shared.EventArgs
{
    public class ApplyCompleteEventArgs(bool success, bool restartRequired, string? errorMessage = null) : System.EventArgs
    {
        public bool Success { get; } = success;

        public bool RestartRequired { get; } = restartRequired;

        public string? ErrorMessage { get; } = errorMessage;
    }
}
