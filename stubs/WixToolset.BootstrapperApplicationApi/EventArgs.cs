// Stand-in for the event arguments the WiX engine hands to the bootstrapper application's
// callbacks: the members the installer reads and sets.
using System;

namespace WixToolset.BootstrapperApplicationApi
{
    public class CreateEventArgs(IBootstrapperCommand command) : EventArgs
    {
        public IBootstrapperCommand Command { get; } = command;
    }

    public class ProgressEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class ExecuteProgressEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// WiX's DetectBeginEventArgs, PlanBeginEventArgs and ApplyBeginEventArgs carry a settable
    /// Cancel. These stubs carry no members, so the application cannot stop detecting, planning or
    /// applying through them.
    /// </summary>
    public class DetectBeginEventArgs : EventArgs { }

    public class DetectPackageCompleteEventArgs(string packageId, int status, PackageState state) : EventArgs
    {
        public string PackageId { get; } = packageId;
        public int Status { get; } = status;
        public PackageState State { get; } = state;
    }

    public class DetectCompleteEventArgs(int status) : EventArgs
    {
        public int Status { get; } = status;
    }

    public class PlanBeginEventArgs : EventArgs { }

    public class PlanPackageBeginEventArgs(string packageId, RequestState state) : EventArgs
    {
        public string PackageId { get; } = packageId;
        /// <summary>The state the engine recommends; the application may change it.</summary>
        public RequestState State { get; set; } = state;
    }

    public class PlanRelatedBundleTypeEventArgs : EventArgs
    {
        public RelatedBundlePlanType Type { get; set; }
    }

    public class PlanCompleteEventArgs(int status) : EventArgs
    {
        public int Status { get; } = status;
    }

    public class ApplyBeginEventArgs : EventArgs { }

    public class ExecutePackageBeginEventArgs(string packageId, bool shouldExecute) : EventArgs
    {
        public string PackageId { get; } = packageId;
        public bool ShouldExecute { get; } = shouldExecute;
        public bool Cancel { get; set; }
    }

    public class ExecutePackageCompleteEventArgs(string packageId, int status, ApplyRestart restart) : EventArgs
    {
        public string PackageId { get; } = packageId;
        public int Status { get; } = status;
        public ApplyRestart Restart { get; } = restart;
    }

    public class ApplyCompleteEventArgs(int status, ApplyRestart restart) : EventArgs
    {
        public int Status { get; } = status;
        public ApplyRestart Restart { get; } = restart;
        public BOOTSTRAPPER_APPLYCOMPLETE_ACTION Action { get; set; }
    }

    public class ErrorEventArgs(ErrorType errorType, int errorCode, string errorMessage) : EventArgs
    {
        public ErrorType ErrorType { get; } = errorType;
        public int ErrorCode { get; } = errorCode;
        public string ErrorMessage { get; } = errorMessage;
        public Result Result { get; set; }
    }
}
