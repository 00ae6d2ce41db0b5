/*
 * Holds the field and set names that the scan and security constraints read, as string constants
 * in the Consts namespace rather than Constraints.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Names of the fields and sets the scan and security constraints read.
    /// </summary>
    internal static class ConstFieldName
    {
        public const string AESKeys = "AESKeys";
        public const string CP_CBCHANNEL = "CP_CBCHANNEL";
        public const string CP_OBTRUNKMODE = "CP_OBTRUNKMODE";
        public const string OTARKeys = "OTARKeys";
        /// <summary>
        /// OTARKeysSet holds the same text as OTARKeys, so the two give equal strings in any
        /// comparison.
        /// </summary>
        public const string OTARKeysSet = "OTARKeys";
        /// <summary>
        /// Identifier and value differ here: OTAR_OTARActiveTEK holds OPC_OTARACTIVETEK, and
        /// PrivacyType below holds RC_PRVCYSVCTP.
        /// </summary>
        public const string OTAR_OTARActiveTEK = "OPC_OTARACTIVETEK";
        public const string PrivacyType = "RC_PRVCYSVCTP";
        public const string RasKeysSet = "RASKeys";
        public const string RC_FIXEDPRIVACYKEYDECRYPTIONENABLE = "RC_FIXEDPRIVACYKEYDECRYPTIONENABLE";
        public const string RC_IGNORERXCLEARVOICEANDPACKETDATAENABLE = "RC_IGNORERXCLEARVOICEANDPACKETDATAENABLE";
        public const string RC_OTARUKEK = "RC_OTARUKEK";
        public const string RXTG_FIRSTPRIORITYMEMBERITEM = "RXTG_FIRSTPRIORITYMEMBERITEM";
        public const string SC_FSTVTRSSITHD = "SC_FSTVTRSSITHD";
        public const string SC_STVTRSSITHD = "SC_STVTRSSITHD";
        public const string SP_PR1MEM = "SP_PR1MEM";
        public const string SP_SCLSTTYPE = "SP_SCLSTTYPE";
        public const string ZP_PERSIT = "ZP_PERSIT";
    }
}
