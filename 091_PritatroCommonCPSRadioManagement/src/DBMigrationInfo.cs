using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// The class DBMigrationInfo.
    /// </summary>
    public class DBMigrationInfo
    {
        /// <summary>
        /// Gets or sets the legacy version of the database.
        /// </summary>
        /// <value>The legacy version of the database.</value>
        public string LegacyDBVersion { get; set; }

        /// <summary>
        /// Gets or sets the current progress.
        /// </summary>
        /// <value>The current progress.</value>
        public MigrationStatus CurrentProgress { get; set; }
    }
}
