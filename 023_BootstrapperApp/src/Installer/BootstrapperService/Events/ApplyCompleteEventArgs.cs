/*
 * Reports how an apply ended: whether it succeeded, whether a restart is needed, and an optional
 * error message that is null by default.
 */
namespace BootstrapperApp.Installer.BootstrapperService.Events
{
    public class ApplyCompleteEventArgs(bool success, bool restartRequired, string errorMessage = null) : EventArgs
    {
        public bool Success { get; } = success;
        public bool RestartRequired { get; } = restartRequired;
        public string ErrorMessage { get; } = errorMessage;
    }

}
