namespace TALVINOR.RadioFeatures.Utility
{
    using System;

    /// <summary>
    /// Channel (conventional personality) types as flags, one bit per CP_PERSTYPE list value;
    /// ChannelTypeComparison maps each bit to its key.
    /// </summary>
    [Flags]
    public enum ChannelTypes
    {
        AnalogConv = 0x0001,
        Select5 = 0x0002,
        DigitalConv = 0x0004,
        CapPlus = 0x0008,
        LinkedCapPlus = 0x0010,
        Capmax = 0x0020,
        Dmm = 0x0040,
        Wave = 0x0080,
        CpcVoice = 0x0100,
        CpcData = 0x0200,
        LcpVoice = 0x0400,
        LcpData = 0x0800,
    }
}
