using System;

namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Callers combine the members with | and &amp;: each takes one bit, in order; nothing shows
    /// other numbers.
    /// </summary>
    [Flags]
    public enum ChangeType
    {
        Update = 1 << 0,
        Replace = 1 << 1,
        DBUpgrade = 1 << 2,
    }
}
