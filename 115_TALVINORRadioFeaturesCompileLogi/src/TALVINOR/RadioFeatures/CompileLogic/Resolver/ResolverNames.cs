namespace TALVINOR.RadioFeatures.CompileLogic.Resolver
{
    /// <summary>
    /// CP block type names that CPRecordResolverFromBLRecord looks up in the codeplug document;
    /// each is its own name, as CpRecordResolverFromBlRecord writes them.
    /// </summary>
    internal static class CPBlockTypeConstant
    {
        public const string Adj_Site_Data = "Adj_Site_Data";
        public const string Adj_Site_Data_Version = "Adj_Site_Data_Version";
        public const string BASE_REPEATER_CMP_TYPE = "BASE_REPEATER_CMP_TYPE";
        public const string CNV_PER_CHAN_OPTN_LIST_TYPE = "CNV_PER_CHAN_OPTN_LIST_TYPE";
        public const string CNV_PER_CMP_TYPE = "CNV_PER_CMP_TYPE";
        public const string CP_ERS_CMP = "CP_ERS_CMP";
        public const string DMR3_CONTROL_CHANNEL_LIST_TYPE = "DMR3_CONTROL_CHANNEL_LIST_TYPE";
        public const string DMR3_FLEXIBLE_CHANNEL_LIST_TYPE = "DMR3_FLEXIBLE_CHANNEL_LIST_TYPE";
        public const string DMR3_PERFERRED_SITE_LIST_TYPE = "DMR3_PERFERRED_SITE_LIST_TYPE";
        public const string DMR3_REVERT_CHN_LIST_TYPE = "DMR3_REVERT_CHN_LIST_TYPE";
        public const string DMR3_SITE_LIST_TYPE = "DMR3_SITE_LIST_TYPE";
        public const string DMR3_STATUS_MESSAGE_LIST_TYPE = "DMR3_STATUS_MESSAGE_LIST_TYPE";
        public const string DMR3_SYS_CMP_TYPE = "DMR3_SYS_CMP_TYPE";
        public const string TRK_PER_AG_TG_FS_LIST_TYPE = "TRK_PER_AG_TG_FS_LIST_TYPE";
        public const string TRK_PER_TG_ALS_TXT_LIST_TYPE = "TRK_PER_TG_ALS_TXT_LIST_TYPE";
    }

    /// <summary>
    /// BL record set names that CPRecordResolverFromBLRecord reads (the set names themselves).
    /// </summary>
    internal static class BLEleLoc
    {
        public const string CommonTypeIITrunkingTalkgroup = "CommonTypeIITrunkingTalkgroup";
    }

    internal static class BLConst
    {
        public const string MNISSystem = "MNISSystem";
    }
}
