using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// [L2][story:463276]
    /// </summary>
    internal class DbMigrationService : ServiceBase, IDbMigrationService
    {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DbMigrationService" /> class.
        /// </summary>
        public DbMigrationService(IServerAccessor serverAccessor)
            : base(serverAccessor)
        {
        }
        #endregion
        #region IDbMigrationService Members

        /// <summary>
        /// [story:463276][L2]:Get DB Migration Record From DB
        /// </summary>
        public MigrationInfo GetDBMigrationRecord()
        {
            // Migration record is read from the server as is; this class adds no logic to it.
            return this.ServerAccessor.GetMigrationInfo(); ;
        }

        /// <summary>
        /// Migrates the radio and common resource.
        /// </summary>
        /// <param name="regionName">The region name.</param>
        /// <param name="migrateHistoryPBAs">if set to <c>true</c> [migrate history PBAs].</param>
        public void MigrateRadioAndCommonResource(RegionName? regionName, bool migrateHistoryPBAs = false)
        {
             // A null regionName is passed through to the server; history PBAs are left out unless
             // the caller asks.
             this.ServerAccessor.MigrateRadioAndCommonResource(regionName, migrateHistoryPBAs);
        }

        /// <summary>
        /// Lists the migration templates the server holds.
        /// </summary>
        public List<MigrationTemplateInfo> ListMigrationTemplateList()
        {
            return this.ServerAccessor.ListMigrationTemplateList();
        }
        /// <summary>
        /// Returns the int given by the server for the scheduled job.
        /// </summary>
        public int ScheduleMigrationJob()
        {
            return this.ServerAccessor.ScheduleMigrationJob();
        }
        #endregion
    }

}
