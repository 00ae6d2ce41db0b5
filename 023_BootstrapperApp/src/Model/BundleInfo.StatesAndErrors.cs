/*
 * Enums for coarse and detailed installation flow states, plus error codes. UserCancelled is 1223,
 * the Windows ERROR_CANCELLED code, so it can be compared with engine error codes.
 */
namespace BootstrapperApp.Model
{
    public enum InstallationState
    {
        Initializing,
        Detecting,
        Waiting,
        Planning,
        Applying,
        Applied,
        Failed,
        CanceledByUser
    }

    public enum InstallFlowState
    {
        Initializing,
        Detecting,
        Detected,
        Planning,
        Planned,
        Applying,
        ApplyingRollback,
        Applied,
        Failed,
        Cancelled
    }

    public enum Error
    {
        UserCancelled = 1223
    }
}
