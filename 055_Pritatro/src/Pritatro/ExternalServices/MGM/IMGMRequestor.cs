/*
 * Declares the five asynchronous MGM operations; each task's result reports whether the operation
 * succeeded.
 */
namespace Pritatro.ExternalServices.MGM
{
    public interface IMGMRequestor
    {
        System.Threading.Tasks.Task<bool> AddRadioToApplicationGroupAsync();
        System.Threading.Tasks.Task<bool> RemoveRadioFromApplicationGroupAsync();
        System.Threading.Tasks.Task<bool> CreateApplicationGroupAsync();
        System.Threading.Tasks.Task<bool> DeleteApplicationGroupAsync();
        System.Threading.Tasks.Task<bool> CanConnectToMGMAsync();
    }
}
