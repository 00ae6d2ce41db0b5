/*
 * Holds the set and field name strings that the field value helper uses to move through the
 * codeplug. They run from top-level sets down to personality, zone, options and MNIS fields.
 */
namespace TALVINOR.RadioFeatures.Utility
{
    /// <summary>
    /// Ids of the fields and sets that FieldValueRelatedUtility reads: top-level set names
    /// (Top*), child set names and field ids.
    /// </summary>
    internal static class DB_Const
    {
        /// <summary>
        /// The same value appears as the personality set name in the telemetry constants, so
        /// changing one without the other would split lookups of the same set.
        /// </summary>
        public const string TopConventionalpersonality = "ConventionalPersonality";
        public const string TopGeneralsettings = "GeneralSettings";
        public const string TopMnissystem = "MNISSystem";
        public const string TopVirtualradiomodel = "VirtualRadioModel";
        public const string TopVirtualradiooptions = "VirtualRadioOptions";
        public const string ZoneItems = "ZoneItems";
        public const string DeviceInfo = "DeviceInfo";
        public const string ContactName = "ContactName";
        /// <summary>
        /// ZP_PERSIT and ZP_ZONETYPE also appear in Consts.Fields. Lookups of these zone fields
        /// stay in step only while both spellings match.
        /// </summary>
        public const string ZpPersit = "ZP_PERSIT";
        public const string ZpZonetype = "ZP_ZONETYPE";
        /// <summary>
        /// Most personality fields below come in receive and transmit pairs, which lets a check
        /// compare each receive value with its transmit counterpart.
        /// </summary>
        public const string CpRxonlyen = "CP_RXONLYEN";
        public const string CpTxsigsysit = "CP_TXSIGSYSIT";
        public const string CpRxsigsysit = "CP_RXSIGSYSIT";
        public const string CpEmsysit = "CP_EMSYSIT";
        public const string CpRxfreq = "CP_RXFREQ";
        public const string CpTxfreq = "CP_TXFREQ";
        public const string CpTxsqchty = "CP_TXSQCHTY";
        public const string CpRxdplcd = "CP_RXDPLCD";
        public const string CpTxtdplcd = "CP_TXTDPLCD";
        public const string CpRxdplinv = "CP_RXDPLINV";
        public const string CpTxdplinv = "CP_TXDPLINV";
        public const string CpRxtplfreq = "CP_RXTPLFREQ";
        public const string CpTxttplfreq = "CP_TXTTPLFREQ";
        public const string CpRxtplcode = "CP_RXTPLCODE";
        public const string CpTxtplcode = "CP_TXTPLCODE";
        public const string BrVotingmode = "BR_VOTINGMODE";
        /// <summary>
        /// The OPTIONS_CFS_ names are option fields, kept apart from the personality fields above.
        /// </summary>
        public const string OptionsCfsIpsitecon = "OPTIONS_CFS_IPSITECON";
        public const string OptionsCfsCapplus = "OPTIONS_CFS_CAPPLUS";
        public const string OptionsCfsLcp = "OPTIONS_CFS_LCP";
        public const string Dmr3SysMnisenable = "DMR3SYS_MNISENABLE";
    }
}
