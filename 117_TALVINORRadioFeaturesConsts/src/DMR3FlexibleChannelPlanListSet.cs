namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 Flexible Channel Plan List field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3FlexibleChannelPlanListSet
    {
        /// <summary>
        /// The same value is used by DMR3ChannelPlanListSet.ChannelPlanName.
        /// </summary>
        public const string Alias = @"FLXCHANPLANLISTDLH_LIST_ALIAS";

        public const string RxFrequency = @"FLXCHANPLANLISTDLL_RXFREQUENCY_SU";

        public const string TxFrequency = @"FLXCHANPLANLISTDLL_TXFREQUENCY_SU";

        /// <summary>
        /// This duplicates DMR3FlexibleChannelPlanListItemsSet.ChannelID.
        /// </summary>
        public const string ChannelID = @"FLXCHANPLANLISTDLL_CHANNEL_ID";
    }
}
