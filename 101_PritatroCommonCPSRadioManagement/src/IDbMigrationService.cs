using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface IDbMigrationService : IService
    {
        /// <summary>
        /// The null region case means migrate all regions.
        /// </summary>
        MigrationInfo GetDBMigrationRecord();

        /// <summary>
        /// Either migrate for a specific region or not depending whether a valid region
        /// is sent.
        /// regionName being a nullable means that if it is sent as a null value,
        /// the default functionality takes over and migration for all regions will proceed.
        /// </summary>
        /// <param name="migrateHistoryPBAs">True to include history PBAs in radio migration false otherwise.</param>
        void MigrateRadioAndCommonResource(Server.CommonDBConstants.RegionName? regionName, bool migrateHistoryPBAs = false);

        List<MigrationTemplateInfo> ListMigrationTemplateList();

        /// <summary>
        /// Returns an int, which the caller gets back from scheduling.
        /// </summary>
        int ScheduleMigrationJob();
    }
}
