/*
 * Exposes the database upgrade steps to the radio management side by forwarding every call
 * unchanged to the ServerAccessor inherited from ServiceBase. The methods cover starting an
 * upgrade, walking DB nodes through initialisation, resolving and finalising sets, recording the
 * current data model version, tracking set migration progress and running per-PAC upgrade
 * handlers. The class holds no state of its own and enforces no order between these calls, so any
 * sequencing rests with the caller and the accessor.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.RMServerContract;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class DbUpgradeService : ServiceBase, IDbUpgradeService
    {
        public DbUpgradeService(IServerAccessor serverAccessor)
            : base(serverAccessor)
        {
        }

        public int InitialDBUpradeProcess(DBUpgradeInfo upgradeInfo)
        {
            return this.ServerAccessor.InitialDBUpradeProcess(upgradeInfo);
        }

        /// <summary>
        /// exceptCount is passed through as is; how it limits the returned nodes is decided by the
        /// accessor.
        /// </summary>
        public IList<DBNode> GetNextInitDNodes(int exceptCount)
        {
            return this.ServerAccessor.GetNextInitDNodes(exceptCount);
        }

        public void SaveDBNodeInitStructure(DBNode node)
        {
            this.ServerAccessor.SaveDBNodeInitStructure(node);
        }

        public DBUpgradeSet GetNextResolvingDBNodes(DBUpgradeResolverSetRequest request)
        {
            return this.ServerAccessor.GetNextResolvingDBNodes(request);
        }

        public void SaveDBResolverResult(DBResolverSaveData result)
        {
            this.ServerAccessor.SaveDBResolverResult(result);
        }

        public List<DBNode> GetNextDBUpgradeFinalizingSets(string setType, int count)
        {
            return this.ServerAccessor.GetNextDBUpgradeFinalizingSets(setType, count);
        }

        public void SetCurrentDataModelVersion(DataModelVersionInfo currentDataModelVersion)
        {
            this.ServerAccessor.SetCurrentDataModelVersion(currentDataModelVersion);
        }

        public void ReportSetMigrationInProgress(bool reset = false)
        {
            this.ServerAccessor.ReportSetMigrationInProgress(reset);
        }

        public DateTime? GetSetMigrationLastUpdateTime()
        {
            // A null result means the accessor reported no last update time for set migration.
            return this.ServerAccessor.GetSetMigrationLastUpdateTime();
        }

        public IList<RecordSummary> SaveUpgradeFinalizeSet(BLEditSaveDataArg bllSaveData)
        {
            return this.ServerAccessor.SaveUpgradeFinalizeSet(bllSaveData);
        }

        /// <summary>
        /// Pairs with RunDBUpgradeHandler, which takes the same PAC and data model version plus a
        /// dictionary of parameters keyed by string.
        /// </summary>
        public IList<string> GetUpgradeHandlerParameterRequest(PACType pac, DataModelVersionInfo currentDataModelVersion)
        {
            return this.ServerAccessor.GetUpgradeHandlerParameterRequest(pac, currentDataModelVersion);
        }

        public void RunDBUpgradeHandler(PACType pac, DataModelVersionInfo currentDataModelVersion, Dictionary<string, object> parameters)
        {
            this.ServerAccessor.RunDBUpgradeHandler(pac, currentDataModelVersion, parameters);
        }
    }
}
