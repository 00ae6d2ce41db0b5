namespace TALVINOR.RadioFeatures.Utility
{
    using System;

    /// <summary>
    /// Capacity Plus call types as flags, one bit per CAPPLUSUCL_CALLTYPE list value;
    /// CapacityPlusCallTypeComparison maps each bit to its key.
    /// </summary>
    [Flags]
    public enum CapacityPlusCallTypes
    {
        CapacityPlusGroupCall = 0x0001,
        CapacityPlusPrivateCall = 0x0002,
        CapacityPlusAllCall = 0x0004,
        CapacityPlusDispatchCall = 0x0008,
        CapacityPlusPCCall = 0x0010,
    }
}
