/*
 * Indexes resolver classes marked with DBResolverSetAttribute across a list of assemblies. It
 * answers which sets, versions, resolver sets and resolver methods apply to an upgrade. Init must
 * run once before any query, because every query reads allResolveSets, which Init fills by
 * reflection. Each attribute's ToVersion string is parsed before comparison, and queries select
 * either strictly newer versions or equal ones. GetResolveSets orders the sets for one version so
 * that sets with new-set resolvers come first and sets those resolvers create come last.
 */
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BL.DBUpgrade
{
    internal class DBResolversCollection
    {
        private readonly IList<Assembly> resolversAssemblies;

        /// <summary>
        /// Keyed by the attribute instance. Attribute equality compares field values, so two
        /// classes with the same MasterSet and ToVersion produce equal keys and Add throws
        /// ArgumentException; calling Init twice throws the same way.
        /// </summary>
        private readonly Dictionary<DBResolverSetAttribute, ResolveSet> allResolveSets = new Dictionary<DBResolverSetAttribute, ResolveSet>();

        public DBResolversCollection(IList<Assembly> resolversAssemblies)
        {
            this.resolversAssemblies = resolversAssemblies;
        }

        public void Init()
        {
            foreach (Assembly assembly in resolversAssemblies)
            {
                InitFromAssembly(assembly);
            }
        }

        private void InitFromAssembly(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes())
            {
                // The inherit flag means a subclass of a marked class is indexed too, with an
                // attribute equal to its base's.
                if (Attribute.GetCustomAttribute(type, typeof(DBResolverSetAttribute), true) is DBResolverSetAttribute setAttribute)
                {
                    allResolveSets.Add(setAttribute, new ResolveSet(setAttribute, type));
                }
            }
        }

        /// <summary>
        /// Returns each master set name once whose ToVersion is strictly above sourceVersion; the
        /// order follows HashSet enumeration and is not defined.
        /// </summary>
        public List<string> GetUpgradeSetsName(DataModelVersionInfo sourceVersion)
        {
            HashSet<string> result = new HashSet<string>();
            foreach (var set in allResolveSets.Keys)
            {
                var item = DataModelVersionInfoExtensions.ToDataModelVersionInfo(set.ToVersion, true);
                if (item > sourceVersion)
                {
                    result.Add(set.MasterSet);
                }
            }
            return result.ToList();
        }

        /// <summary>
        /// The versions above the source version that have resolvers, lowest first.
        /// </summary>
        public List<DataModelVersionInfo> GetUpgradeVersions(DataModelVersionInfo sourceVersion)
        {
            return allResolveSets.Keys.Select(x => DataModelVersionInfoExtensions.ToDataModelVersionInfo(x.ToVersion, true))
                                 .Where(x => x > sourceVersion).Distinct().OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Selects by exact version equality after parsing, then reorders the result through
        /// SortByNewSetsRelation.
        /// </summary>
        public List<ResolveSet> GetResolveSets(DataModelVersionInfo toVersion)
        {
            List<ResolveSet> result = new List<ResolveSet>();
            foreach (var item in allResolveSets)
            {
                if (DataModelVersionInfoExtensions.ToDataModelVersionInfo(item.Key.ToVersion, true) == toVersion)
                {
                    result.Add(item.Value);
                }
            }
            SortByNewSetsRelation(result);
            return result;
        }

        void SortByNewSetsRelation(List<ResolveSet> resolverSets)
        {
            HashSet<string> newSetsHash = GetAllNewSets(resolverSets);
            resolverSets.Sort((x, y) => ResolverSetCompare(x, y, newSetsHash));
        }

        /// <summary>
        /// Sets with HasNewSetResolver sort first. Among the rest, a set whose MasterSet some
        /// resolver in the list creates as a new set sorts after one that is not created. Example:
        /// A has a new-set resolver, B's master X appears in NewSets and C's master Y does not,
        /// giving A, C, B. Ties return 0, and List.Sort is unstable, so tied sets keep no fixed
        /// relative order.
        /// </summary>
        private int ResolverSetCompare(ResolveSet x, ResolveSet y, HashSet<string> newSets)
        {
            if (x.HasNewSetResolver != y.HasNewSetResolver)
            {
                if (x.HasNewSetResolver)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if (x.HasNewSetResolver)
                {
                    return 0;
                }
                else
                {
                    bool xIsNewSet = newSets.Contains(x.Info.MasterSet);
                    bool yIsNewSet = newSets.Contains(y.Info.MasterSet);
                    if (xIsNewSet == yIsNewSet)
                    {
                        return 0;
                    }
                    else
                    {
                        if (xIsNewSet)
                        {
                            return 1;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                }
            }
        }

        private HashSet<string> GetAllNewSets(List<ResolveSet> resolverSets)
        {
            HashSet<string> result = new HashSet<string>();
            foreach (ResolveSet rs in resolverSets)
            {
                foreach (ResolveMethod method in rs.Resolvers)
                {
                    foreach (string newSet in method.NewSets)
                    {
                        result.Add(newSet);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the resolvers of the first set matching both master name and version; when none
        /// matches, the default pair's null Key leads to an empty list.
        /// </summary>
        public List<ResolveMethod> GetResolvers(string masterSet, DataModelVersionInfo toVersion)
        {
            var resolveSetItem = allResolveSets.FirstOrDefault(x => x.Key.MasterSet == masterSet && DataModelVersionInfoExtensions.ToDataModelVersionInfo(x.Key.ToVersion, true) == toVersion);
            if (resolveSetItem.Key != null)
            {
                return resolveSetItem.Value.Resolvers;
            }
            else
            {
                return new List<ResolveMethod>();
            }
        }
    }
}
