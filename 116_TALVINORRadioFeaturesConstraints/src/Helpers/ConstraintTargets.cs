namespace BL.Core.Interface.Constraints
{
    /// <summary>
    /// The fields the scan constraints host on.
    /// </summary>
    internal static class Scan
    {
        public const string PriorityAlert_Editable_Targets = "SC_PSCANALERTEN";
        public const string FastVoteRSSIThreshold_dBm_Valid_Targets = "SC_FSTVTRSSITHD";
        public const string StartVoteRSSIThreshold_dBm_Valid_Targets = "SC_STVTRSSITHD";
    }

    /// <summary>
    /// The fields the scan item constraints host on.
    /// </summary>
    internal static class ScanItems
    {
        public const string TXDesignatedChannel_Par_Valid_Targets = "SP_DSGTXMEM";
        public const string TXDesignatedChannel_Mat_Valid_Targets = "SP_DSGTXMEM";
        public const string SP_PR2MEM_Valid_Targets = "SP_PR2MEM";
        public const string SP_SCANLISTALIAS_Valid_Targets = "SP_SCANLISTALIAS";
    }

    /// <summary>
    /// The fields the scan list item constraints host on.
    /// </summary>
    internal static class ScanListItems
    {
        public const string SP_CNVPERCOMP_Valid_Targets = "SP_CNVPERCOMP";
        public const string SP_CNVPERCOMP_ConversionalPersonality_Valid_Targets = "SP_CNVPERCOMP";
    }

    /// <summary>
    /// The fields the security constraints host on.
    /// </summary>
    internal static class Security
    {
        public const string BasicPrivacyKey_editable_Targets = "PRISVC_PKEYIND";
        public const string RC_OTARUKEKID_PassiveValueSetter_Targets = "RC_OTARUKEKID";
        public const string RC_OTARUKEKID_Valid_Rm_Targets = "RC_OTARUKEKID";
        public const string RC_OTARUKEKID_Valid_Cps_Targets = "RC_OTARUKEKID";
        public const string RC_OTARUKEK_ValueConvert_Targets = "RC_OTARUKEK";
        public const string RC_OTARUKEK_Valid_Targets = "RC_OTARUKEK";
        public const string RC_IGNORERXCLEARVOICEANDPACKETDATAENABLE_Editable_Targets = "RC_IGNORERXCLEARVOICEANDPACKETDATAENABLE";
        public const string RC_FIXEDPRIVACYKEYDECRYPTIONENABLE_Editable_Targets = "RC_FIXEDPRIVACYKEYDECRYPTIONENABLE";
    }
}
