/*
 * Names the per-item keys of a control channel list, all prefixed CCLDLL_. TX_FREQUENCY keeps an
 * underscore that RXFREQUENCY lacks.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    [Serializable]
    public static class DMR3ControlChannelListItemsSet
    {
        public const string SlotNumber = @"CCLDLL_SLOTNUMBER";

        public const string ColorCode = @"CCLDLL_COLORCODE";

        public const string TxFrequency = @"CCLDLL_TX_FREQUENCY";

        public const string RxFrequency = @"CCLDLL_RXFREQUENCY";

        public const string ChannelAlias = @"CCLDLL_CHANNELALIAS";
    }
}
