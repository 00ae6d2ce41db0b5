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
        // Named by 116's constraints; no file shows their call type keys, so each takes the next free
        // bit in order and CapacityPlusCallTypeComparison maps it to its own name.
        TextMessage = 0x0020,
        ManualDial = 0x0040,
        DataCall = 0x0080,
        TelephoneCall = 0x0100,
        EmergencyAlarm = 0x0200,
    }
}
