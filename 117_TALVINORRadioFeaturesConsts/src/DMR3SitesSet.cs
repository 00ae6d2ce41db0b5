/*
 * Maps site fields to their Db configuration keys. It mixes SLIST_ site-list keys with bare keys
 * such as ISSELECTED and DMR3Channels. Several values equal constants in DMR3SiteListItemsSet, so
 * both classes resolve to the same fields.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 Site List name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3SitesSet
    {
        public const string ISSELECTED = @"ISSELECTED";

        public const string ISPREFERRED = @"ISPREFERRED";

        /// <summary>
        /// The value is the bare PREFERENCELEVEL, not the prefixed form the constant name shows, so
        /// lookups use that bare string.
        /// </summary>
        public const string PREFERSITELISTDLL_PREFERENCELEVEL = "PREFERENCELEVEL";

        public const string SLIST_BASEIP = @"SLIST_BASEIP";

        public const string SLIST_ROUTEGATEWAYIP = @"SLIST_ROUTEGATEWAYIP";

        public const string SLIST_SUBSETMASK = @"SLIST_SUBSETMASK";

        public const string SLIST_BASEUDPPORT = @"SLIST_BASEUDPPORT";

        public const string SLIST_SITEID = @"SLIST_SITEID";

        public const string DMR3Channels = @"DMR3Channels";

        public const string ChannelPlan = @"DMR3_CHAN_PLAN_LIST";

        /// <summary>
        /// Same string as DMR3SiteListItemsSet.Alias, under a different constant name.
        /// </summary>
        public const string DMR3SiteName = @"SLIST_SITE_ALIAS";

        public const string SLIST_GPSLATITUDE = @"SLIST_GPSLATITUDE";

        public const string SLIST_GPSLONGITUDE = @"SLIST_GPSLONGITUDE";

        public const string SiteType = @"SLIST_TYPE";

        /// <summary>
        /// Same string as DMR3SiteListItemsSet.RSSIThresholdforRSSIsampling.
        /// </summary>
        public const string SLIST_AR_HUNT_TH = @"SLIST_AR_HUNT_TH";

        public const string SLIST_RSHANDOVERTH = @"SLIST_RSHANDOVERTH";

        public const string SLIST_VAFILEITEM = @"SLIST_VAFILEITEM";

        public const string SLIST_CENTRALIZED_DISTRIBUTION = @"SLIST_CENTRALIZED_DISTRIBUTION";

        public const string SLIST_FASTSTART = @"SLIST_FASTSTART";
    }
}
