using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    ///     Class that stores all the entity model common constants.
    /// </summary>
    public static class CommonConsts
    {
        #region Added for off-line RM

        /// <summary>
        ///     The code for ASTRO family.
        /// </summary>
        public const ProductFamily ProductFamilies_ASTRO = ProductFamily.ASTRO;

        /// <summary>
        ///     The code for TELTERA family.
        /// </summary>
        public const ProductFamily ProductFamilies_TELTERA = ProductFamily.APX;

        /// <summary>
        /// The code for Converged families
        /// </summary>
        public const ProductFamily ProductFamilies_Converged = ProductFamily.PCLite;

        /// <summary>
        /// The code for PCR families
        /// </summary>
        public const ProductFamily ProductFamilies_PCR = ProductFamily.PCR;

        /// <summary>
        /// The app option for NPSPAC
        /// </summary>
        public const string APP_OPTION_NPSPAC = "NA_TRBOCPS_NPSPAC";

        /// <summary>
        /// The app option for 25KHz
        /// </summary>
        public const string APP_OPTION_25KHZ = "NA_TRBOCPS_25KHZ";

        #endregion

        #region Added for PCR

        /// <summary>
        /// The all application options.
        /// </summary>
        public static string[] AllAppOptions { get; } =
                    new string[]
                {
                    APP_OPTION_NPSPAC,
                    APP_OPTION_25KHZ
                };

        /// <summary>
        /// The all PCR regios.
        /// </summary>
        public static RegionName[] AllPCRRegios { get; } =
                    new RegionName[]
                {
                    RegionName.NA,
                    RegionName.SWRegionMax,
                    RegionName.SWRegionMin,
                    RegionName.VHFRegionMax, 
                    RegionName.VHFRegionMin, 
                    RegionName.UHF1RegionMax, 
                    RegionName.UHF1RegionMin, 
                    RegionName.UHF2RegionMax, 
                    RegionName.UHF2RegionMin,
                    RegionName.E9CAPCCH,
                    RegionName.E9BITCAPCCH,
                    RegionName.ENARROW12_5,
                    RegionName.ENARROW20,
                    RegionName.EWIDE20,
                    RegionName.EWIDE25,
                    RegionName.ANBW25,
                    RegionName.ANBW20
                };
        #endregion

        /// <summary>
        /// The maximum parameter count.
        /// </summary>
        public const int MaxParameterCount = 1000;
    }
}
