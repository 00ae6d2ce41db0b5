using System.Collections.Generic;
using System.Linq;
using BL.RFHooks;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace BL.DBUpgrade
{
    /// <summary>
    /// The upgrade steps of one PAC, read from the resolver classes ([DBResolverSet]) of the
    /// assemblies its repository manager names; they are looked up on first use.
    /// </summary>
    internal class DBUpgradeRadioFeatureData
    {
        private readonly PACType pacType;
        private DBResolversCollection resolvers;
        private readonly object sync = new object();

        public DBUpgradeRadioFeatureData(PACType pacType)
        {
            this.pacType = pacType;
        }

        private DBResolversCollection Resolvers
        {
            get
            {
                lock (sync)
                {
                    if (resolvers == null)
                    {
                        var assemblies = RFHandlerFactory.Instance().GetRepositoryManager(pacType).GetDBUpgradeResolverAssemlies();
                        var collection = new DBResolversCollection(assemblies ?? new List<System.Reflection.Assembly>());
                        collection.Init();
                        resolvers = collection;
                    }
                    return resolvers;
                }
            }
        }

        public List<DataModelVersionInfo> GetDBUpgradeVersions(DataModelVersionInfo sourceVersion)
        {
            return Resolvers.GetUpgradeVersions(sourceVersion);
        }

        public List<string> GetDBUpgradeSets(DataModelVersionInfo sourceVersion)
        {
            return Resolvers.GetUpgradeSetsName(sourceVersion);
        }

        /// <summary>
        /// One request per resolver class of the version, in the order they must run; the sets of
        /// the same configuration that a class names ([SameConfigSet]) travel in one relationship.
        /// </summary>
        public IList<DBUpgradeResolverSetRequest> GetResolverSetRequests(DataModelVersionInfo toVersion)
        {
            return Resolvers.GetResolveSets(toVersion).Select(x =>
            {
                var relationships = new List<DBResolverRelationship>();
                var sameConfigSets = x.Relationships.OfType<SameConfigSetAttribute>().Select(y => y.Set).ToList();
                if (sameConfigSets.Any())
                {
                    relationships.Add(new ResolverSameConfigRelationship { RelatedSets = sameConfigSets });
                }
                if (x.Relationships.OfType<ReferenceSetAttribute>().Any())
                {
                    relationships.Add(new DBResolverRelationship { RelationshipType = SetRelationshipType.Static });
                }
                return new DBUpgradeResolverSetRequest { MasterSetType = x.Info.MasterSet, ToVersion = toVersion, Relationship = relationships };
            }).ToList();
        }

        public List<ResolveMethod> GetResolvers(DBUpgradeSet set)
        {
            return Resolvers.GetResolvers(set.MasterSet.Name, set.ToVersion);
        }
    }

    /// <summary>
    /// The latest structure of each set of a PAC, from the DB upgrade sets resource of its
    /// repository manager (a node whose children are the sets, each holding its new record).
    /// </summary>
    internal class SetStructures
    {
        private readonly PACType pacType;
        private Dictionary<string, DBNode> sets;
        private readonly object sync = new object();

        public SetStructures(PACType pacType)
        {
            this.pacType = pacType;
        }

        private Dictionary<string, DBNode> Sets
        {
            get
            {
                lock (sync)
                {
                    if (sets == null)
                    {
                        var repository = RFHandlerFactory.Instance().GetRepositoryManager(pacType);
                        DBNode root = repository.GetResourceData<DBNode>(repository.DBUpgradeSetsPath);
                        var result = new Dictionary<string, DBNode>();
                        foreach (DBNode set in root?.ChildNodesList ?? new List<DBNode>())
                        {
                            result[set.Name] = set;
                        }
                        sets = result;
                    }
                    return sets;
                }
            }
        }

        public bool IsSetExist(string setName)
        {
            return Sets.ContainsKey(setName);
        }

        public Record GetNewRecord(string setName)
        {
            return Sets[setName].ChildNodesList.OfType<Record>().First();
        }

        public Record GetCloneNewRecord(string setName)
        {
            return Force.DeepCloner.DeepClonerExtensions.DeepClone(GetNewRecord(setName));
        }

        /// <summary>
        /// A new record of the set with its own UUID.
        /// </summary>
        public DBNode CreateDefaultSet(string setName)
        {
            Record record = GetCloneNewRecord(setName);
            record.UUID = System.Guid.NewGuid().ToString();
            return record;
        }

        public bool IsTopSet(string setName)
        {
            return IsSetExist(setName) && GetNewRecord(setName).IsTopSet;
        }
    }
}
