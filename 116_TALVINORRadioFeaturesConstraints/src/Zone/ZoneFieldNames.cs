namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Field names Zone_External reads (Consts.Fields.X); each constant is the field's name.
    /// </summary>
    internal static class Fields
    {
        public const string CP_CNVPERSALIAS = "CP_CNVPERSALIAS";
        public const string OPTIONS_CFS_CBFREQUENCY = "OPTIONS_CFS_CBFREQUENCY";
        public const string TrkPerGeneralTrunkingPersonalityName_A12659 = "TrkPerGeneralTrunkingPersonalityName_A12659";
        public const string ZP_PERSIT = "ZP_PERSIT";
        public const string ZP_ZONETYPE = "ZP_ZONETYPE";
    }
}
