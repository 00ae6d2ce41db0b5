namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 Site List field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3SiteListItemsSet
    {
        public const string Alias = @"SLIST_SITE_ALIAS";

        public const string SiteID = @"SLIST_SITEID";

        /// <summary>
        /// This value is the same as DMR3SitesSet.SLIST_AR_HUNT_TH, and
        /// RSSIThresholdforHomePayloadChannel likewise matches SLIST_RSHANDOVERTH.
        /// </summary>
        public const string RSSIThresholdforRSSIsampling = @"SLIST_AR_HUNT_TH";

        public const string RSSIThresholdforHomePayloadChannel = @"SLIST_RSHANDOVERTH";

        public const string ControlChannelList = @"SLIST_CCISHITEM";

        public const string RevertChannelList = @"SLIST_REVERT_CHANNEL_ISH_ITEM";

        /// <summary>
        /// The same key is used by DMR3SitesSet.SLIST_VAFILEITEM and DMR3SiteSelectionSitesSet.VA.
        /// </summary>
        public const string VoiceAnnouncement = @"SLIST_VAFILEITEM";

        public const string SiteRanking = @"SLIST_SITE_RANKING";
    }
}
