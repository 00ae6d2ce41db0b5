namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 Preferred Site List name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3PreferredSiteListItemsSet
    {
        /// <summary>
        /// This key extends SiteID's value with a suffix, so it names a different field from SiteID
        /// even though it starts the same.
        /// </summary>
        public const string DMR3SiteList = @"PREFERSITELISTDLL_DMR3SITEDLLITEM_DMR3SiteList";

        public const string SiteID = @"PREFERSITELISTDLL_DMR3SITEDLLITEM";

        public const string PreferenceLevel = @"PREFERSITELISTDLL_PREFERENCE_LEVEL";
    }
}
