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
    }
}
