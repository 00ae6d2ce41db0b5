using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// This class contains the constant values of the configuration parameters of the Adjacent Sites Feature
    /// </summary>
    [Serializable]
    public static class AdjacentSitesSet
    {
        /// <summary>
        /// FID for the Adjacent Site 1
        /// </summary>
        public const string AdjacentSite1 = "ADJACENT_SITE1";

        /// <summary>
        /// FID for the Adjacent Site 2
        /// </summary>
        public const string AdjacentSite2 = "ADJACENT_SITE2";

        /// <summary>
        /// FID for the Adjacent Site 3
        /// </summary>
        public const string AdjacentSite3 = "ADJACENT_SITE3";

        /// <summary>
        /// FID for the Adjacent Site 4
        /// </summary>
        public const string AdjacentSite4 = "ADJACENT_SITE4";

        /// <summary>
        /// FID for the Adjacent Site 5
        /// </summary>
        public const string AdjacentSite5 = "ADJACENT_SITE5";

        /// <summary>
        /// FID for the Adjacent Site 6
        /// </summary>
        public const string AdjacentSite6 = "ADJACENT_SITE6";

        /// <summary>
        /// FID for the Adjacent Site 7
        /// </summary>
        public const string AdjacentSite7 = "ADJACENT_SITE7";

        /// <summary>
        /// FID for the Adjacent Site FIDs
        /// </summary>
        public const string AdjacentSiteN = "ADJACENT_SITE{0}";

        /// <summary>
        /// FID for the Site ID
        /// </summary>
        public const string SiteID = "ADJACENT_SITEID";

        /// <summary>
        /// FID for the Reference Site
        /// </summary>
        public const string RefSite = "ADJACENT_REFSITE";

        /// <summary>
        /// FID for the Site Alias Name
        /// </summary>
        public const string SiteAlias = "ADJACENT_SITEALIAS";

        /// <summary>
        /// FID for the Adjacent Sites
        /// </summary>
        public const string ADJSITES = "ADJSITES";

        /// <summary>
        /// FID for the Adjacent Sites
        /// </summary>
        public const string AdjacentsSites = "AdjacentsSites";
    }
}
