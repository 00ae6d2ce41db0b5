using System;

namespace Pritatro.Common.Communication.Mnis.Internals
{
    /// <summary>
    /// State of a request sent to the MNIS server. Success, Failure, Timeouted and Cancelled end
    /// it; the others give the reason.
    /// </summary>
    [Flags]
    public enum TaskState
    {
        WaitingForResponse = 1 << 0,
        Success = 1 << 1,
        Failure = 1 << 2,
        Timeouted = 1 << 3,
        Cancelled = 1 << 4,
        RequiresRetry = 1 << 5,
        RepeaterNetworkUnreachable = 1 << 6,
        TargetDeviceUnreachable = 1 << 7,
        SystemOverload = 1 << 8,
        MessageNotRecievedByRadio = 1 << 9,
        RepeaterLoadBalancingIndication = 1 << 10
    }
}
