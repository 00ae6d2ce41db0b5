namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 Preferred Site List name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3PreferredSiteListSet
    {
        /// <summary>
        /// This is the header alias. Items use the PREFERSITELISTDLL prefix.
        /// </summary>
        public const string Alias = @"PREFERSITELISTDLH_LISTALIAS";
    }
}
