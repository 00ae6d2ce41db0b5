namespace TALVINOR.RadioFeatures.Constraints
{
    // Field names that the constraints of Accessories, ConventionalPersonality and their
    // neighbours name through X_Path classes (const = the field name, as in ConstraintNames.cs).
    public static class BR_RPTRAUDIOTYPE_Path
    {
        public const string BR_RPTRAUDIOTYPE = "BR_RPTRAUDIOTYPE";
    }

    public static class SURC_BTPERMANENTDISCOVERABLEENABLE_Path
    {
        public const string SURC_BTPERMANENTDISCOVERABLEENABLE = "SURC_BTPERMANENTDISCOVERABLEENABLE";
    }

    public static class ZP_PERSIT_Path
    {
        public const string ZP_PERSIT = "ZP_PERSIT";
    }

    public static class CP_PERSTYPE_Path
    {
        public const string CP_PERSTYPE = "CP_PERSTYPE";
    }

    public static class CP_RXONLYEN_Path
    {
        public const string CP_RXONLYEN = "CP_RXONLYEN";
    }

    public static class CP_625EDMEN_Path
    {
        public const string CP_625EDMEN = "CP_625EDMEN";
    }

    public static class CP_MLTSTPSNLTIND_Path
    {
        public const string CP_MLTSTPSNLTIND = "CP_MLTSTPSNLTIND";
    }

    public static class CP_SCNROAMLISTIT_Path
    {
        public const string CP_SCNROAMLISTIT = "CP_SCNROAMLISTIT";
    }

    public static class BR_WLREMCONMODE_Path
    {
        public const string BR_WLREMCONMODE = "BR_WLREMCONMODE";
    }

    /// <summary>
    /// Patterns of the five-tone decoder sequence check, as its comments give them: S1-S3 are
    /// forbidden, a bracket holds one group, A1-A8 are the SAR tokens.
    /// </summary>
    public static class DecoderConsts
    {
        public const string DECODER_DECODER_SEQUENCE_FIVE_TONE_SAR_FORBIDEN_PATTERN = "S[1-3]";
        public const string DECODER_REGEX_BRACKEET_CONTENT_PATTERN = @"\(([^\(\)]+?)\)";
        public const string DECODER_DECODER_SEQUENCE_FIVE_TONE_SAR_PATTERN = "A[1-8]";
    }
}
