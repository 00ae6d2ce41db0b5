using System;

namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Callers combine the members with | and &amp;: each takes one bit, in order; nothing shows
    /// other numbers.
    /// None is no bit.
    /// </summary>
    [Flags]
    public enum FeatureStatus
    {
        Unchecked = 1 << 0,
        Checked = 1 << 1,
        CheckedLocked = 1 << 2,
        None = 0,
        Disabled = 1 << 3,
        Free = 1 << 4,
        Active = 1 << 5,
        Registered = 1 << 6,
        PendingActivation = 1 << 7,
        Scheduled = 1 << 8,
        NotActivated = 1 << 9,
        Trial = 1 << 10,
        Feature_Upgrade_Pending = 1 << 11,
        Feature_Enabled = 1 << 12,
        Feature_Option_Pending = 1 << 13,
        SELECTED = 1 << 14,
        ACTIVE = 1 << 15,
        MANDATORY = 1 << 16,
        INACTIVE = 1 << 17,
        OPERATING = 1 << 18,
        Inventory = 1 << 19,
        PendingActive = 1 << 20,
        ScheduledActive = 1 << 21,
        Activated = 1 << 22,
        Reserved = 1 << 23,
    }
}
