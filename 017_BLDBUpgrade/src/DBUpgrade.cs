/*
 * Entry point for upgrading data of one PACType, delegating each step to helper classes. The
 * helpers share a SetStructures and a DBUpgradeRadioFeatureData built once in the constructor.
 * Callers get the versions and sets to upgrade, bring records to the latest structure, and run a
 * set's resolvers to produce save data. Finalization has two steps: GetDBUpgradeFinalizeChangeData
 * snapshots a set before saving, and that snapshot must be passed with the save data to
 * ProcessDBUpgradeSaveData so deletions can be derived. Legacy configurations are upgraded through
 * ConfigurationUpgrader, which receives this instance.
 */
using System.Collections.Generic;

using System.Linq;

using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;


using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Record = Pritatro.CommonCPS.Server.EntityModel.Record;


namespace BL.DBUpgrade
{
    public class DBUpgrade
    {
        private readonly PACType pacType;
        readonly DBUpgradeRadioFeatureData upgradeData = null;
        readonly SetStructures setStructures = null;

        /// <summary>
        /// Internal; DBUpgradeFactory creates and caches these per PACType.
        /// </summary>
        internal DBUpgrade(PACType pacType)
        {
            this.pacType = pacType;
            this.upgradeData = new DBUpgradeRadioFeatureData(pacType);
            this.setStructures = new SetStructures(pacType);
        }

        public DBUpgradeInfo GetDBUpgradeInfo(DataModelVersionInfo sourceVersion)
        {
            List<DataModelVersionInfo> versions = this.upgradeData.GetDBUpgradeVersions(sourceVersion);
            List<string> sets = this.upgradeData.GetDBUpgradeSets(sourceVersion);
            return new DBUpgradeInfo() { Versions = versions, Sets = sets };
        }

        public DBNode InitDBNodeToLatestStruct(DBNode record)
        {
            return new DBNodeInit(this.setStructures).ToLatestStructure(record);
        }

        public IList<DBUpgradeResolverSetRequest> GetDBUpgradeResolverSetRequests(DataModelVersionInfo toVersion)
        {
            return this.upgradeData.GetResolverSetRequests(toVersion);
        }

        /// <summary>
        /// Runs every resolver returned for the set, in the order given, against one shared
        /// context, then builds save data from that context. Returns null when the set has no
        /// resolvers, so callers must check for it.
        /// </summary>
        public DBResolverSaveData ResolveDBSet(DBUpgradeSet set)
        {
            var resolvers = this.upgradeData.GetResolvers(set);
            if (resolvers.Any())
            {
                ResolverConext context = new ResolverConext(set, this.setStructures);

                foreach (var resolver in resolvers)
                {
                    resolver.Run(context);
                }

                ResolverSaveDataBuilder builder = new ResolverSaveDataBuilder(context);
                return builder.Build();
            }
            return null;
        }

 
        public DocChangedLog GenerateChangedLog(IBLDocument doc)
        {
            DocChangedLogCreator creator = new DocChangedLogCreator(doc);
            return creator.Execute();
        }

        public DBUpgradePreFinalizeData GetDBUpgradeFinalizeChangeData(DBNode set)
        {
            DBNodeFinalize finalizer = new DBNodeFinalize(this.setStructures);
            return finalizer.GetPreData(set);
        }

        public DBUpgradeFinalizeInfo GetDBUpgradeFinalizeInfo(DataModelVersionInfo sourceVersion)
        {
            var sets = this.upgradeData.GetDBUpgradeSets(sourceVersion);
            // Keeps only the upgradable sets that the structures mark as top-level.
            sets = sets.Where(x => this.setStructures.IsTopSet(x)).ToList();
            return new DBUpgradeFinalizeInfo() { TopSets = sets };
        }

        public void ProcessDBUpgradeSaveData(BLEditSaveDataArg saveData, DBUpgradePreFinalizeData preData)
        {
            DBNodeFinalize finalizer = new DBNodeFinalize(this.setStructures);
            finalizer.ProcessSaveData(saveData, preData);
        }

        public Configuration UpgradeLegacyConfToLast(PACType pacType,Configuration config, DataModelVersionInfo currentConfVersion)
        {
            ConfigurationUpgrader upgrader = new ConfigurationUpgrader(this.pacType, config, currentConfVersion, this);
            return upgrader.UpgradeLegacyConfToLast();
        }
    }
}
