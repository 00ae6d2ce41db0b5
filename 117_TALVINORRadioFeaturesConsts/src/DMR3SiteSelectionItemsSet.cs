/*
 * Defines two key sets for site selection: SS_ keys for the selecting system record and DSS_ keys
 * for each listed site. DMR3SiteSelectionSites has no prefix and equals its own name. Two values
 * are shared with other classes.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 Site Selection name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3SiteSelectionItemsSet
    {
        #region Properties

        public const string SS_SYSTEMUUID = @"SS_SYSTEMUUID";

        public const string systemName = @"SS_SYSTEMNAME";

        public const string referSystem = @"SS_SYSTEM";

        public const string DMR3SiteSelectionSites = @"DMR3SiteSelectionSites";

        /// <summary>
        /// Same string as DMR3SystemsSet.PartitionCategory.
        /// </summary>
        public const string DMR3SYS_PAR = @"DMR3SYS_PAR";
        #endregion
    }

    [Serializable]
    public static class DMR3SiteSelectionSitesSet
    {
        public const string SiteUuid = @"DSS_SITEUUID";

        public const string IsSelected = @"DSS_ISSELECTED";

        public const string SiteId = @"DSS_SITEID";

        public const string SiteName = @"DSS_SITENAME";

        public const string IsPrefered = @"DSS_PREFERED";

        public const string PreferedLevel = @"DSS_PREFEREDLEVEL";

        public const string CpName = @"DSS_CPLANNAME";

        public const string CpBand = @"DSS_CPLANBAND";

        public const string ReferSite = @"DSS_SITE";

        /// <summary>
        /// Same string as DMR3SitesSet.SLIST_VAFILEITEM, not a DSS_ key.
        /// </summary>
        public const string VA = @"SLIST_VAFILEITEM";
    }
}
