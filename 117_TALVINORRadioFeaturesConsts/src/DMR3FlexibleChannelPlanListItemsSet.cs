namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 Flexible Channel Plan List field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3FlexibleChannelPlanListItemsSet
    {
        /// <summary>
        /// These values repeat FLXCHANPLANLISTDLL keys that DMR3FlexibleChannelPlanListSet also
        /// uses. Changing one value without the other splits the lookup.
        /// </summary>
        public const string ChannelID = @"FLXCHANPLANLISTDLL_CHANNEL_ID";

        public const string ChannelAlias = @"FLXCHANPLANLISTDLL_CHANNELALIAS";
    }
}
