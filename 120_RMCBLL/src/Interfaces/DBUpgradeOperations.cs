using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using BL.Operations;
using BL.Operations.Interface;

namespace RMCBLL.Interfaces
{
    /// <summary>
    /// Thin adapter that forwards each upgrade step to the shared operations service without
    /// changing arguments or results.
    /// </summary>
    public class DBUpgradeOperations : IDBUpgradeOperations
    {
        /// <summary>
        /// Describes what upgrading from the given source version needs. Ask for it before running
        /// the resolver steps.
        /// </summary>
        public DBUpgradeInfo GetDBUpgradeInfo(PACType pacType, DataModelVersionInfo sourceVersion)
        {
            return OperationFactory.Instance.GetDBUpgradeInfo(pacType, sourceVersion);
        }

        /// <summary>
        /// Brings a set's node up to the latest structure. This precedes resolving and finalizing
        /// in the upgrade flow.
        /// </summary>
        public DBNode InitDBNodeToLatestStruct(PACType pacType, DBNode set)
        {
            return OperationFactory.Instance.InitDBNodeToLatestStruct(pacType, set);
        }

        /// <summary>
        /// Lists the sets that need resolving for the target version. Each one is later passed to
        /// ResolveDBSet.
        /// </summary>
        public IList<DBUpgradeResolverSetRequest> GetDBUpgradeResolverSetRequests(PACType pacType, DataModelVersionInfo toVersion)
        {
            return OperationFactory.Instance.GetDBUpgradeResolverSetRequests(pacType, toVersion);
        }

        /// <summary>
        /// Resolves one set at a time and returns its save data. The caller collects these results.
        /// </summary>
        public DBResolverSaveData ResolveDBSet(PACType pacType, DBUpgradeSet set)
        {
            return OperationFactory.Instance.ResolveDBSet(pacType, set);
        }

        /// <summary>
        /// Produces the save data for an upgraded node once the resolver steps are done.
        /// </summary>
        public BLEditSaveDataArg FinalizeDBUpgrade(PACType pacType, DBNode set)
        {
            return OperationFactory.Instance.FinalizeDBUpgrade(pacType, set);
        }

        public DBUpgradeFinalizeInfo GetDBUpgradeFinalizeInfo(PACType pacType, DataModelVersionInfo sourceVersion)
        {
            return OperationFactory.Instance.GetDBUpgradeFinalizeInfo(pacType, sourceVersion);
        }

        /// <summary>
        /// Upgrades a whole Configuration from its source version to the latest one in a single
        /// call.
        /// </summary>
        public Configuration UpgradeLegacyConfToLast(PACType pacType, Configuration config, DataModelVersionInfo sourceVersion)
        {
            return OperationFactory.Instance.UpgradeLegacyConfToLast(pacType, config, sourceVersion);
        }
    }

    /// <summary>
    /// Contract for upgrading stored configuration data to the latest data model version. It covers
    /// structure init, resolver requests, resolving each set and finalizing.
    /// </summary>
    public interface IDBUpgradeOperations
    {
        /// <summary>
        /// Get DBUpgradeInfo by src and dest version.
        /// </summary>
        /// <param name="pacType">PACType.</param>
        /// <param name="sourceVersion">The source DataModelVersion.</param>
        /// <returns>DBUpgradeInfo.</returns>
        DBUpgradeInfo GetDBUpgradeInfo(PACType pacType, DataModelVersionInfo sourceVersion);

        /// <summary>
        /// Init DBNode to latest structure after get unified data.
        /// </summary>
        /// <param name="pacType">PACType.</param>
        /// <param name="set">The DBNode.</param>
        /// <returns>The latest DBNode.</returns>
        DBNode InitDBNodeToLatestStruct(PACType pacType, DBNode set);

        /// <summary>
        /// Get all records which need resolver by target data model version.
        /// </summary>
        /// <param name="pacType">PACType.</param>
        /// <param name="toVersion">The target DataModelVersion.</param>
        /// <returns>The process data IList.</returns>
        IList<DBUpgradeResolverSetRequest> GetDBUpgradeResolverSetRequests(PACType pacType, DataModelVersionInfo toVersion);

        /// <summary>
        /// Resolve DBUpgradeSet.
        /// </summary>
        /// <param name="pacType">PACType.</param>
        /// <param name="set">The DBUpgradeSet.</param>
        /// <returns>The DBResolverSaveData.</returns>
        DBResolverSaveData ResolveDBSet(PACType pacType, DBUpgradeSet set);

        /// <summary>
        /// Get DBUpgradeFinalizeInfo by src and dest version.
        /// </summary>
        /// <param name="pacType">PACType.</param>
        /// <param name="sourceVersion">The source DataModelVersion.</param>
        /// <returns>DBUpgradeFinalizeInfo.</returns>
        DBUpgradeFinalizeInfo GetDBUpgradeFinalizeInfo(PACType pacType, DataModelVersionInfo sourceVersion);

        /// <summary>
        /// Finalize DBUpgrade.
        /// </summary>
        /// <param name="pacType">PACType.</param>
        /// <param name="set">The DBNode.</param>
        /// <returns>The save data of the finalized DBNode.</returns>
        BLEditSaveDataArg FinalizeDBUpgrade(PACType pacType, DBNode set);
       
       /// <summary>
       /// Convert Config to the last version.
       /// </summary>
       /// <param name="pacType">Current pac type.</param>
       /// <param name="config">The Configuration from webserver.</param>
       /// <param name="sourceVersion">The source DataModelVersion from webserver.</param>
       /// <returns>Upgraded Configuration.</returns>
       Configuration UpgradeLegacyConfToLast(PACType pacType, Configuration config, DataModelVersionInfo sourceVersion);
    }
}
