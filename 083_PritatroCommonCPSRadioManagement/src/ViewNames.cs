/*
 * String constants that name the main views. Each constant's value is spelled exactly as its
 * identifier, so a name stored or passed as a string compares equal to the matching constant.
 * Lists and details often come in pairs, such as DP_RadiosView with DP_RadioDetailsView, and
 * prefixes group the views of one area.
 */
namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Names of the main views, as navigation, the path bar and RuntimeInfo.ActiveMainView name
    /// them (ViewToNavigateOrLoad.ReportsView is R_ReportsView).
    /// </summary>
    public static class ViewNames
    {
        /// <summary>
        /// The constants are sorted by name. A new one should keep its value equal to its
        /// identifier so it matches the names used in navigation and RuntimeInfo.ActiveMainView.
        /// </summary>
        public const string CML_ControllersDetailsView = "CML_ControllersDetailsView";
        public const string CML_ControllersView = "CML_ControllersView";
        public const string CML_FeaturesDetailsView = "CML_FeaturesDetailsView";
        public const string CML_FeaturesView = "CML_FeaturesView";
        public const string ConversionView = "ConversionView";
        public const string DMR3SystemSACView = "DMR3SystemSACView";
        public const string DMR3SystemTGSAView = "DMR3SystemTGSAView";
        public const string DP_RadioDetailsView = "DP_RadioDetailsView";
        public const string DP_RadiosView = "DP_RadiosView";
        public const string DataProfileDetailsView = "DataProfileDetailsView";
        public const string DataProfilesView = "DataProfilesView";
        public const string HS_EditorView = "HS_EditorView";
        public const string JobsView = "JobsView";
        /// <summary>
        /// OperationalDetailsView and ProgrammingDetailsView are the two job container details
        /// views. TasksViewModel picks between them by the container's ForReadWrite.
        /// </summary>
        public const string OperationalDetailsView = "OperationalDetailsView";
        public const string ProgrammingDetailsView = "ProgrammingDetailsView";
        public const string RL_FeaturesDetailsView = "RL_FeaturesDetailsView";
        public const string RL_FeaturesView = "RL_FeaturesView";
        public const string RL_RadiosDetailsView = "RL_RadiosDetailsView";
        public const string RL_RadiosView = "RL_RadiosView";
        public const string R_DetailsView = "R_DetailsView";
        public const string R_ReportsView = "R_ReportsView";
        public const string RadiosView = "RadiosView";
        public const string S_RadioDetailsView = "S_RadioDetailsView";
        public const string S_RadiosView = "S_RadiosView";
        public const string SystemDetailsView = "SystemDetailsView";
        public const string SystemsView = "SystemsView";
        /// <summary>
        /// The conversion views are plain names without an area prefix, like ConversionView above.
        /// </summary>
        public const string TemplateConversionView = "TemplateConversionView";
    }
}
