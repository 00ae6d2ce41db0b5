namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Defines the ASTRO Sequence Manager data types
    /// </summary>
    internal static class UpgradeFileDefinitions
    {

        #region String Constants

        /// <summary>
        /// PSDT PSDT radio partition A software resource id.
        /// </summary>
        public const string PSDT_PSDT_A_ID = "PDTA";

        /// <summary>
        /// PSDT PSDT radio partition B software resource id.
        /// </summary>
        private const string PSDT_PSDT_B_ID = "PDTB";

        /// <summary>
        /// PSDT Security partition A software resource id.
        /// </summary>
        private const string PSDT_SECURITY_A_ID = "SECA";

        /// <summary>
        /// PSDT Security partition B software resource id.
        /// </summary>
        private const string PSDT_SECURITY_B_ID = "SECB";

        /// <summary>
        /// PSDT Host firmware partition A image resource id.
        /// </summary>
        public const string PSDT_HOST_FIRMWARE_A_ID = "HFWA";

        /// <summary>
        /// PSDT Host firmware partition B image resource id.
        /// </summary>
        private const string PSDT_HOST_FIRMWARE_B_ID = "HFWB";

        /// <summary>
        /// PSDT Host firmware partition C image resource id.
        /// </summary>
        public const string PSDT_HOST_FIRMWARE_C_ID = "HFWC";

        /// <summary>
        /// PSDT Host firmware partition S image resource id.
        /// </summary>
        public const string PSDT_HOST_FIRMWARE_S_ID = "HFWS";

        /// <summary>
        /// PSDT DSP firmware partition A image resource id.
        /// </summary>
        public const string PSDT_DSP_FIRMWARE_A_ID = "DFWA";

        /// <summary>
        /// PSDT DSP firmware partition B image resource id.
        /// </summary>
        private const string PSDT_DSP_FIRMWARE_B_ID = "DFWB";

        /// <summary>
        /// PSDT DSP firmware partition C image resource id.
        /// </summary>
        public const string PSDT_DSP_FIRMWARE_C_ID = "DFWC";

        /// <summary>
        /// PSDT DSP firmware partition D image resource id.
        /// </summary>
        public const string PSDT_DSP_FIRMWARE_D_ID = "DFWD";

        /// <summary>
        /// PSDT MCU firmware partition image resource id.
        /// </summary>
        private const string PSDT_MACE_FIRMWARE_ID = "CFWI";

        /// <summary>
        /// PSDT codeplug partition A software resource id.
        /// </summary>
        private const string PSDT_CODEPLUG_A_ID = "CPGA";

        /// <summary>
        /// PSDT codeplug partition B software resource id.
        /// </summary>
        private const string PSDT_CODEPLUG_B_ID = "CPGB";

        /// <summary>
        /// PSDT CPS Support Items partition A software resource id.
        /// </summary>
        private const string PSDT_CPS_SUPP_A_ID = "CPSA";

        /// <summary>
        /// PSDT CPS Support Items partition B software resource id.
        /// </summary>
        private const string PSDT_CPS_SUPP_B_ID = "CPSB";


        /// <summary>
        /// PSDT UCL partition A software resource id.
        /// </summary>
        private const string PSDT_UCL_A_ID = "UCLA";

        /// <summary>
        /// PSDT UCL partition B software resource id.
        /// </summary>
        private const string PSDT_UCL_B_ID = "UCLB";

        /// <summary>
        /// Options board image
        /// </summary>
        private const string OPTN_BRD = "OPTB";

        /// <summary>
        /// Accessories Board image
        /// </summary>
        private const string ACCY_BRD = "CONG";
        #endregion String Constants
    }
}
