namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 Revert Channel List field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3RevertChannelListItemsSet
    {
        /// <summary>
        /// These are per-item keys. The header alias is in DMR3RevertChannelListSet under the
        /// RCLISTDLH prefix.
        /// </summary>
        public const string ColorCode = @"RCLISTDLL_COLORCODE";

        public const string Coverage = @"RCLISTDLL_COVERAGE";

        public const string SlotNumber = @"RCLISTDLL_SLOTNUMBER";

        public const string TxFrequency = @"RCLISTDLL_TXFREQUENCY";

        public const string RxFrequency = @"RCLISTDLL_RXFREQUENCY";
    }
}
