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
        // Named by 116's constraints; no file shows which CP_PERSTYPE value they stand for, so each
        // takes the next free bit in order and ChannelTypeComparison maps it to its own name, which
        // no personality type holds.
        NBDTMF = 0x1000,
        ForData = 0x2000,
        AnalogRepeaterOrTrunking = 0x4000,
        TorlalioTrbo = 0x8000,
        Talkaround = 0x10000,
        Normal = 0x20000,
        IdentificationRecordApply = 0x40000,
        IMPRESS2 = 0x80000,
        FourCharCAI = 0x100000,
        DIGITAL = 0x200000,
        ConventionalRepeater = 0x400000,
        // 115's converters take over the checks of their older siblings (CP_TXDEV_Converter,
        // CP_USELD_Base_Converter), which spell out the conventional types: analog, 5-tone, digital.
        Conventional = AnalogConv | Select5 | DigitalConv,
        // Named by 115's PrivacyaliasConverter; no file shows their personality types: bit 0x800000
        // (left free by Conventional) and the next free bit, mapped to their own names.
        Digitalphase1 = 0x800000,
        CHANNEL_NXDN_CAPMAX = 0x1000000,
        CHANNEL_NXDN = 0x2000000,
        ApplyWithoutTransferPermitted = 0x4000000,
        AnalogTranspond = 0x8000000,
        AllFeaturesForData = 0x10000000,
        SmartZone = 0x20000000,
        Digitalphase2 = 0x40000000,
        // Every channel type above, as its name says.
        All = 0x7FFFFFFF,
        // Unions that 115's converters name; each is the set of personality types the older
        // converter of the same field (CP_INTRPTMSGDLY_, CP_TXSIGSYSIT_, CP_UKPPERS_Converter) lists.
        CNVT_CAPMAX = DigitalConv | LcpVoice | LcpData | Capmax,
        P25_DMR_Conv = DigitalConv | CapPlus | CpcVoice | CpcData | Dmm | LinkedCapPlus | LcpVoice | LcpData | Capmax,
        P25_Phase1_Conv = DigitalConv | Capmax,
        PlusConventional = CapPlus | LinkedCapPlus,
    }
}
