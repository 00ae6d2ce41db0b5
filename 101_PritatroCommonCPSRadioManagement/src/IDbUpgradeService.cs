using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using PACType = Pritatro.CommonCPS.Server.CommonDBConstants.PACType;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface IDbUpgradeService : IService
    {
        /// <summary>
        /// Starts the upgrade and returns an int; node, resolver and finalize calls follow in that
        /// order.
        /// </summary>
        int InitialDBUpradeProcess(DBUpgradeInfo upgradeInfo);

        /// <summary>
        /// Nodes are handed out in batches, and the argument is the count to skip.
        /// </summary>
        IList<DBNode> GetNextInitDNodes(int exceptCount);

        void SaveDBNodeInitStructure(DBNode node);

        DBUpgradeSet GetNextResolvingDBNodes(DBUpgradeResolverSetRequest request);

        void SaveDBResolverResult(DBResolverSaveData result);

        /// <summary>
        /// Finalizing sets are fetched by set type, at most count nodes per call.
        /// </summary>
        List<DBNode> GetNextDBUpgradeFinalizingSets(string setType, int count);

        void SetCurrentDataModelVersion(DataModelVersionInfo currentDataModelVersion);

        /// <summary>
        /// Call with reset true to clear the in-progress flag; the last update time then shows
        /// progress.
        /// </summary>
        void ReportSetMigrationInProgress(bool reset = false);

        DateTime? GetSetMigrationLastUpdateTime();

        IList<RecordSummary> SaveUpgradeFinalizeSet(BLEditSaveDataArg bllSaveData);

	    /// <summary>
        /// It is exclusively used in code-plug upgrade to request the parameters for data-model upgrade handler to run
        /// </summary>
        /// <param name="pac">The PAC of code-plug upgrade</param>
        /// <param name="currentDataModelVersion">The current database data-model version</param>
        /// <returns>The parameters requested by data-model upgrade handler</returns>
        IList<string> GetUpgradeHandlerParameterRequest(PACType pac, DataModelVersionInfo currentDataModelVersion);

        /// <summary>
        /// It is exclusively used in code-plug upgrade to run the data-model upgrade handler to get the parameters
        /// </summary>
        /// <param name="pac">The PAC of code-plug upgrade</param>
        /// <param name="currentDataModelVersion">The current database data-model version</param>
        /// <param name="parameters">The result in which data-model upgrade handler runs and gets the parameters</param>
        void RunDBUpgradeHandler(PACType pac, DataModelVersionInfo currentDataModelVersion, Dictionary<string, Object> parameters);
    }
}
