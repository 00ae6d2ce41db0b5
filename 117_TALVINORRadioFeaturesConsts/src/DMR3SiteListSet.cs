namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 Site List name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3SiteListSet
    {
        /// <summary>
        /// This is the site list header alias. The site fields themselves use the SLIST prefix.
        /// </summary>
        public const string Alias = @"SITELIST_SITELISTALIAS";
    }
}
