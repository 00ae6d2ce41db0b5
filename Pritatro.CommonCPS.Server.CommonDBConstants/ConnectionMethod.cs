using System;

namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Callers combine the members with | and &amp;: each takes one bit, in order; nothing shows
    /// other numbers.
    /// </summary>
    [Flags]
    public enum ConnectionMethod
    {
        IP_MNIS = 1 << 0,
        Wired = 1 << 1,
    }
}
