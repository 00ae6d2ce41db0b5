using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// ConfigEditor const
    /// </summary>
    public static class ConfigEditorConst
    {
        /// <summary>
        /// SetMiss
        /// </summary>
        public static readonly string SetMiss = Resources.NA;

        /// <summary>
        /// Root
        /// </summary>
        public static readonly string RootSet = "Root";


        /// <summary>
        /// SetName
        /// </summary>
        public static readonly string SetName = "SetName";

        /// <summary>
        /// Comments
        /// </summary>
        public static readonly string SetComment = "Comments";

        /// <summary>
        /// LastModifiedDate
        /// </summary>
        public static readonly string SetLastModifiedDate = "LastModifiedDate";

        /// <summary>
        /// FeatureSets
        /// </summary>
        public static readonly string SetFeatureSets = "FeatureSets";

        /// <summary>
        /// ExtendedFeatureSets
        /// </summary>
        public static readonly string ExtendedSetFeatureSets = "ExtendedFeatureSets";

        /// <summary>
        /// ProductFamily
        /// </summary>
        public static readonly string SetProductFamily = "ProductFamily";

        /// <summary>
        /// ZoneAnnouncementVC
        /// </summary>
        public static readonly string ZoneAnnouncementVC = "ZoneAnnouncementVoiceCommand";

        /// <summary>
        /// Zones
        /// </summary>
        public static readonly string Zones = "Zones";

        /// <summary>
        /// SoftwareEnablePurchased
        /// </summary>
        public static readonly string SoftwareEnablePurchased = "SoftwareEnablePurchased";

        #region configitem converter key
        /// <summary>
        /// Configs
        /// </summary>
        public static readonly string Configs = "Configs";

        /// <summary>
        /// Radios
        /// </summary>
        public static readonly string Radios = "Radios";

        /// <summary>
        /// ASTRO Radio Information
        /// </summary>
        public static readonly string ASTRORadioInformation = "ASTRORadioInformation";

        /// <summary>
        /// PCR Radio Information
        /// </summary>
        public static readonly string PCRRadioInformation = "PCRRadioInformation";

        /// <summary>
        /// TELTERA Radio Information
        /// </summary>
        public static readonly string TELTERARadioInformation = "TELTERARadioInformation";

        /// <summary>
        /// Advanced System Key Info
        /// </summary>
        public static readonly string AdvancedSystemKeyInfo = "AdvancedSystemKeyInfo";
        #endregion
    }
}
