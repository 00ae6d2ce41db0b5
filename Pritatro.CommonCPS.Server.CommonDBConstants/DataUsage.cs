using System;

namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// What a sync map item's data is used for; an item may serve several uses, and a search
    /// matches an item that shares any flag with it. Nothing shows the numbers, so they are
    /// numbered in order.
    /// </summary>
    [Flags]
    public enum DataUsage
    {
        Normal = 1 << 0,
        Read = 1 << 1,
        Write = 1 << 2,
        WhileCommit = 1 << 3,
        DF_FromPBA = 1 << 4,
        SyncEMOperation = 1 << 5,
        NotAboutConfiguration = 1 << 6,
        DataUsage_ForAdmin = 1 << 7,
    }
}
