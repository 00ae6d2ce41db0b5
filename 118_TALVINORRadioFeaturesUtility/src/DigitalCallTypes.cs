namespace TALVINOR.RadioFeatures.Utility
{
    using System;

    /// <summary>
    /// Digital call types as flags, one bit per DU_CALLTYPE list value; DigitalCallTypeComparison
    /// maps each bit to its key.
    /// </summary>
    [Flags]
    public enum DigitalCallTypes
    {
        GrpCall = 0x0001,
        PrivCall = 0x0002,
        DgtlAllSysCall = 0x0004,
        Dispatcher = 0x0008,
        PC = 0x0010,
        SiteCall = 0x0020,
        MultiSiteCall = 0x0040,
        /// <summary>
        /// Call type sets that 116's DigitalCalls constraints name; their members are the call
        /// type lists the same rules spell out in DigitalCalls_Internal/_External.
        /// </summary>
        RegularCalls = DgtlAllSysCall | SiteCall | MultiSiteCall,
        GroupCallIDs = DgtlAllSysCall | SiteCall,
        AllCall = GrpCall | PrivCall,
        CallReceiveTone = GrpCall | DgtlAllSysCall | PrivCall | SiteCall | MultiSiteCall,
        CallReceiveDefault = PrivCall | DgtlAllSysCall | SiteCall | MultiSiteCall,
        ToneRingDisable = GrpCall | PrivCall | Dispatcher | PC,
    }
}
