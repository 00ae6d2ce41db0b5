using System;

namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// A mask of model types: callers start from 0xFFFFFFFF and narrow it with &amp;= for each
    /// component, so it is 32 unsigned bits, one per member in order.
    /// </summary>
    [Flags]
    public enum MatrixCfsModelType : uint
    {
        NA = 1u << 0,
        CBZone = 1u << 1,
        ParadiseLight = 1u << 2,
        Subscriber = 1u << 3,
        Basestation = 1u << 4,
        MatrixCypherRepeater = 1u << 5,
        MatrixBanditRepeater = 1u << 6,
        ParadiseAndrosRepeater = 1u << 7,
        ParadiseBanditRepeater = 1u << 8,
        NileP = 1u << 9,
        ParadiseTierA = 1u << 10,
        ParadiseTierB = 1u << 11,
        Mackenzie = 1u << 12,
        GLOBAL_DMR3 = 1u << 13,
    }
}
