/*
 * Contract for triggering an immediate restart through one parameterless call.
 */
namespace Bootstrapper.Shared.Services
{
    public interface IRestartService
    {
        void RestartNow();
    }
}
