/*
 * Upgrades a legacy configuration's record sets to the latest data model in place and returns the
 * same Configuration object. UpgradeLegacyConfToLast runs a fixed order of steps. It fetches
 * upgrade info for the current version and lets an optional PAC handler adjust it. It then splits
 * every non-empty RefSet under the first root child into single-record RefSet wrappers keyed by
 * record GUID, brings the wrappers of the listed sets to the latest structure, runs resolvers
 * version by version, and writes the wrappers' records back over the originals. The wrapper
 * dictionary is the state every step shares, so building it must come first and the write-back
 * last.
 */
using BL.Utility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BL.DBUpgrade
{
    public class ConfigurationUpgrader
    {
        private readonly Configuration configuration;
        private readonly PACType pac;
        private readonly DataModelVersionInfo currentConfVersion;
        private readonly DBUpgrade upgrade;
        /// <summary>
        /// Maps a set name to its record GUIDs, and each GUID to a RefSet wrapper named after the
        /// set that holds just that one record; CreateInternalData fills it and every later step
        /// reads it.
        /// </summary>
        private readonly Dictionary<string, Dictionary<Guid, DBNode>> dbNodeCollection = new Dictionary<string, Dictionary<Guid, DBNode>>();

        public ConfigurationUpgrader(PACType pac, Configuration config, DataModelVersionInfo currentConfVersion, DBUpgrade upgrade)
        {
            this.upgrade = upgrade;
            configuration = config;
            this.pac = pac;
            this.currentConfVersion = currentConfVersion;
        }

        public Configuration UpgradeLegacyConfToLast()
        {
            // The upgrade info supplies both the set names to restructure (Sets) and the target
            // versions to resolve (Versions).
            DBUpgradeInfo upgradeinfo = upgrade.GetDBUpgradeInfo(currentConfVersion);

            //handle special condition
            IPacSpecialHandlerForConfUpgrader packager = PacSpecialHandlerFactory.GetInstance().Create(pac);
            // Create may return null for a PAC type, so the special handler is optional here.
            // attachForceLoadSet and detachForceLoadSet also allow for a null handler.
            if (packager != null)
            { upgradeinfo = packager.HandelForceLoad(upgradeinfo); }

                // Must run before the two upgrade steps, because both look records up in
                // dbNodeCollection; it also hands the finished dictionary to the PAC handler
                // through attachForceLoadSet.
                CreateInternalData();

            //init the each instance to latest
            InitDBNodeToLatestStruct(upgradeinfo);

            //run the impletement of resolver
            RunDBUpgradeResolver(upgradeinfo);

            // Records are put back only after all resolvers have run; until then the configuration
            // tree still holds the old records.
            GenerateConfDBNode();
            return configuration;
        }

        /// <summary>
        /// Only sets named in upgradeinfo.Sets are touched, and a name with no wrappers is skipped.
        /// For each wrapper, the first child of the upgraded node replaces the wrapper's record,
        /// but only when the returned node is a non-empty RefSet; otherwise the old record stays.
        /// Any exception is wrapped with the configuration and record names, logged and rethrown,
        /// which aborts the whole upgrade.
        /// </summary>
        private void InitDBNodeToLatestStruct(DBUpgradeInfo upgradeinfo)
        {
            if (upgradeinfo != null && upgradeinfo.Sets != null && dbNodeCollection != null)
            {
                foreach (string item in upgradeinfo.Sets)
                {
                    Dictionary<Guid, DBNode> dbCollection;
                    if (dbNodeCollection.TryGetValue(item, out dbCollection) && dbCollection != null)
                    {
                        foreach (KeyValuePair<Guid, DBNode> subitem in dbCollection)
                        {
                            try
                            {
                                DBNode set = subitem.Value;
                                DBNode newSet = upgrade.InitDBNodeToLatestStruct(set);
                                {
                                    if (checkRefSet(newSet))
                                    {
                                        // Assigns into the wrapper's own child list, not into the
                                        // dictionary, so the enumeration over dbCollection is not
                                        // disturbed.
                                        dbCollection[subitem.Key].ChildNodesList[0] = newSet.ChildNodesList[0];
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                var ex = new LegacyCommonException(CommonErrorCode.FailUpgradeLegacyConfiguration, $"Fail Upgrade Legacy Configuration: {configuration.Name} with Set: {subitem.Value.ChildNodesList[0].Name} when do Ini", e);
                                BlLogManager.GetLogger("Core_Logger").Error(ex);
                                throw ex;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Versions are processed in the order upgradeinfo gives them. For each version, every
        /// request is applied to every wrapper of its master set type, and a master set absent from
        /// the collection produces no calls. The first resolver failure is logged and rethrown, so
        /// later versions are not run.
        /// </summary>
        private void RunDBUpgradeResolver(DBUpgradeInfo upgradeinfo)
        {
            foreach (DataModelVersionInfo item in upgradeinfo.Versions)
            {
                foreach (DBUpgradeResolverSetRequest request in upgrade.GetDBUpgradeResolverSetRequests(item))
                {
                    Dictionary<Guid, DBNode> dbNode;
                    if (dbNodeCollection.TryGetValue(request.MasterSetType, out dbNode) && dbNode != null)
                    {

                        foreach (KeyValuePair<Guid, DBNode> set in dbNode)
                        {
                            DBNode masterSet = set.Value;
                            DBUpgradeSet DBUpgradeSetItem = CreateDBUpgradeSet(request, masterSet);

                            try
                            {
                                // The resolver receives the wrapper itself, so any change it makes
                                // to the wrapper is what GenerateConfDBNode later writes back.
                                DBUpgradeFactory.Instance(pac).ResolveDBSet(DBUpgradeSetItem);
                            }
                            catch (Exception e)
                            {
                                var ex = new LegacyCommonException(CommonErrorCode.FailUpgradeLegacyConfiguration, $"Fail Upgrade Legacy Configuration: {configuration.Name} with Set: {set.Value.ChildNodesList[0].Name} when run Resolver.", e);
                                BlLogManager.GetLogger("Core_Logger").Error(ex);
                                throw ex;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks only the first child of the configuration's DBNode, and within it only the direct
        /// children that are non-empty RefSets; non-Record children of a set are ignored.
        /// </summary>
        private void CreateInternalData()
        {
            DBNode root = configuration.DBNode.ChildNodesList.FirstOrDefault();
            foreach (DBNode item in root.ChildNodesList)
            {
                if (checkRefSet(item))
                {
                    Dictionary<Guid, DBNode> dbNodes = new Dictionary<Guid, DBNode>();
                    foreach (DBNode subitem in item.ChildNodesList)
                    {
                        if (subitem is Record)
                        {
                            Record r = subitem as Record;
                            Guid parseUuid;
                            if (Guid.TryParse(r.UUID, out parseUuid))
                            {
                                RefSet set = new RefSet { Name = item.Name };
                                set.AddChild(r);
                                dbNodes.Add(parseUuid, set);
                            }
                            else
                            {
                                // A record whose UUID does not parse as a GUID gets a new one
                                // written onto the record, so the write-back step can find it
                                // under the same key.
                                Guid newUuid = Guid.NewGuid();
                                r.UUID = newUuid.ToString();
                                RefSet set = new RefSet { Name = item.Name };
                                set.AddChild(r);
                                dbNodes.Add(newUuid, set);
                            }

                        }
                    }
                    // Two root children with the same set name merge into one inner dictionary; a
                    // GUID repeated within or across them makes Add throw ArgumentException.
                    if (dbNodeCollection.ContainsKey(item.Name))
                    {
                        foreach (var dbNode in dbNodes)
                        {
                            dbNodeCollection[item.Name].Add(dbNode.Key, dbNode.Value);
                        }
                    }
                    else
                    {
                        dbNodeCollection.Add(item.Name, dbNodes);
                    }
                }
            }
            // Called only once the dictionary is complete; GenerateConfDBNode calls the matching
            // detach before it writes back.
            attachForceLoadSet(dbNodeCollection);
        }

        /// <summary>
        /// Walks the same sets that CreateInternalData did and replaces each Record child, at its
        /// own index, with the first child of its wrapper. A missing set or record is only logged
        /// and the original node is kept. A wrapper that is not a non-empty RefSet also leaves the
        /// record unchanged.
        /// </summary>
        private void GenerateConfDBNode()
        {
            if (configuration != null && dbNodeCollection != null)
            {
                // Detach comes before the walk, pairing with the attachForceLoadSet call in
                // CreateInternalData.
                detachForceLoadSet(dbNodeCollection);
                DBNode root = configuration.DBNode.ChildNodesList.FirstOrDefault();
                foreach (var item in root.ChildNodesList)
                {
                    if (checkRefSet(item))
                    {
                        Dictionary<Guid, DBNode> dbNodes;
                        if (dbNodeCollection.TryGetValue((item as RefSet).Name, out dbNodes) && dbNodes != null)
                        {
                            for (int i = 0; i < item.ChildNodesList.Count; i++)
                            {
                                DBNode node = item.ChildNodesList[i];
                                Guid parseUuid;
                                if (node is Record && Guid.TryParse((node as Record).UUID, out parseUuid))
                                {
                                    DBNode dbNode;
                                    if (dbNodes.TryGetValue(parseUuid, out dbNode) && dbNode != null)
                                    {
                                        if (checkRefSet(dbNode))
                                        {
                                            item.ChildNodesList[i] = dbNode.ChildNodesList[0];
                                        }
                                    }
                                    else
                                    {
                                        BlLogManager.GetLogger("Core_Logger").Error("Fail to Get Record on internal DataStrucure from Recset", $"Recset: {item?.Name}, With Record {node?.Name}");
                                    }
                                }
                            }
                        }
                        else
                        {
                            BlLogManager.GetLogger("Core_Logger").Error("Fail to Get RefSet on internal DataStrucure from Configuration", $"Configuration: {configuration?.Name}, With set {(item as RefSet)?.Name}");
                        }
                    }
                }
            }
        }


        /// <summary>
        /// True only for a RefSet with at least one child; an empty RefSet or any other node type
        /// gives false, so empty sets are never wrapped or written back.
        /// </summary>
        private bool checkRefSet(DBNode refset)
        {
            return refset is RefSet && refset.ChildNodesList != null && refset.ChildNodesList.Any();
        }

        /// <summary>
        /// Bundles one master wrapper with the request's target version and its related wrappers.
        /// When Relationship is null, RelatedSets is left unset. Otherwise it is a list holding at
        /// most one SameConfig group and one Static group, each added only if non-empty. When a
        /// GUID repeats across relationships, the first node is kept: two SameConfig relationships
        /// both naming a set of 3 records give one group of 3.
        /// </summary>
        public DBUpgradeSet CreateDBUpgradeSet(DBUpgradeResolverSetRequest request, DBNode masterSet)
        {
            DBUpgradeSet set = new DBUpgradeSet
            {
                MasterSet = masterSet,
                ToVersion = request.ToVersion
            };
            if (request.Relationship != null)
            {
                set.RelatedSets = new List<DBUpgradeRelatedSets>();
                Dictionary<Guid, DBNode> sameConfigSets = new Dictionary<Guid, DBNode>();
                Dictionary<Guid, DBNode> staticSets = new Dictionary<Guid, DBNode>();
                foreach (DBResolverRelationship item in request.Relationship)
                {
                    if (item.RelationshipType == SetRelationshipType.SameConfig)
                    {
                        foreach (KeyValuePair<Guid, DBNode> dbNodeItem in getSameConfig(item as ResolverSameConfigRelationship))
                        {
                            if (!sameConfigSets.ContainsKey(dbNodeItem.Key))
                            {
                                sameConfigSets[dbNodeItem.Key] = dbNodeItem.Value;
                            }
                        }
                    }
                    else if (item.RelationshipType == SetRelationshipType.Static)
                    {
                        // getRefRR returns an empty dictionary, so this branch adds no entries and
                        // no Static group is produced.
                        foreach (KeyValuePair<Guid, DBNode> dbNodeItem in getRefRR())
                        {
                            if (!staticSets.ContainsKey(dbNodeItem.Key))
                            {
                                staticSets[dbNodeItem.Key] = dbNodeItem.Value;
                            }
                        }
                    }
                }
                if (sameConfigSets.Any())
                {
                    set.RelatedSets.Add(new DBUpgradeRelatedSets()
                    {
                        RelatedSets = new List<DBNode>(sameConfigSets.Values),
                        RelatedType = SetRelationshipType.SameConfig
                    });
                }
                if (staticSets.Any())
                {
                    set.RelatedSets.Add(new DBUpgradeRelatedSets()
                    {
                        RelatedSets = new List<DBNode>(staticSets.Values),
                        RelatedType = SetRelationshipType.Static
                    });
                }
            }
            return set;
        }

        /// <summary>
        /// The factory is asked for a new handler on each call; a null handler for this PAC type
        /// turns the call into a no-op.
        /// </summary>
        private void attachForceLoadSet(Dictionary<string, Dictionary<Guid, DBNode>> dbNodeCollection)
        {
            PacSpecialHandlerFactory.GetInstance().Create(pac)?.AttachForceLoadSet(dbNodeCollection);
        }

        private void detachForceLoadSet(Dictionary<string, Dictionary<Guid, DBNode>> dbNodeCollection)
        {
            PacSpecialHandlerFactory.GetInstance().Create(pac)?.DetachForceLoadSet(dbNodeCollection);
        }

        /// <summary>
        /// Gathers every wrapper of each named set from dbNodeCollection. A null relationship,
        /// which the as cast in CreateDBUpgradeSet yields for other relationship types, gives an
        /// empty result. Add throws ArgumentException if a GUID repeats, for example when
        /// RelatedSets lists the same set twice.
        /// </summary>
        private Dictionary<Guid, DBNode> getSameConfig(ResolverSameConfigRelationship rr)
        {
            Dictionary<Guid, DBNode> res = new Dictionary<Guid, DBNode>();
            if (rr != null && rr.RelatedSets != null)
            {
                foreach (var item in rr.RelatedSets)
                {
                    Dictionary<Guid, DBNode> dbresult;
                    if (dbNodeCollection.TryGetValue(item, out dbresult) && dbresult != null)
                    {
                        foreach (var instance in dbresult.Keys)
                        {
                            res.Add(instance, dbresult[instance]);
                        }
                    }
                }
            }
            return res;
        }

        private Dictionary<Guid, DBNode> getRefRR()
        {
            return new Dictionary<Guid, DBNode>();
        }
    }
}
