using System;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// The ways a job may reach a radio; callers test them as bits of a job request's
    /// ConnectionMethod. No caller, comment or data shows their numbers, so each takes the next
    /// free bit in order.
    /// </summary>
    [Flags]
    public enum JobConnectionMethod
    {
        Usb = 1 << 0,
        IpLocal = 1 << 1,
    }
}
