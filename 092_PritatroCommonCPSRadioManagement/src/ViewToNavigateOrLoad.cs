namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    /// <summary>
    /// Names of views as the active main view and navigation parameters name them.
    /// </summary>
    public static class ViewToNavigateOrLoad
    {
        /// <summary>
        /// The reports view, the name the main window also sets as active main view for it.
        /// </summary>
        public const string ReportsView = "R_ReportsView";
    }
}
