/*
 * Builds and owns the UUID index of record accessors for one upgrade pass, covering the master
 * set, every related set and any records created during resolution. Accessors call back into it to
 * resolve parents, children and references. After resolution, the order check, changed-record and
 * reference-change queries collect the results from every indexed record.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace BL.DBUpgrade
{
    /// <summary>
    /// The concrete upgrade resolve context
    /// </summary>
    class ResolverConext : IResolverConext
    {
        /// <summary>
        /// These are the default set templates that CreateNewRecord builds new records from.
        /// </summary>
        private readonly SetStructures setStructures;
        private readonly DBUpgradeSet upgradeSet;
        private readonly RecordAccessor master;

        /// <summary>
        /// The sets that could be create by using method CreateNewRecord, it contains No Relationship sets and Broken Relationship Sets
        /// </summary>
        internal List<string> NewSetsCanCreate { get; set; }

        /// <summary>
        /// New records are indexed and flagged Create immediately, but they are not attached
        /// anywhere. Callers attach them as children or mark them top records.
        /// </summary>
        internal IRecordAccessor CreateNewRecord(string setName)
        {
            if (!NewSetsCanCreate.Contains(setName))
            {
                throw new LegacyCommonException(CommonErrorCode.DormantCreationOfEmbeddedSetIsFrobidemForConfigFileRead);
            }
            DBNodeTreeNode node = new DBNodeTreeNode(setStructures.CreateDefaultSet(setName));
            return this.BuildRecordAccessors(node, UpdateType.Create);
        }

        public IRecordAccessor Master
        {
            get
            {
                return master;
            }
        }

        public DataModelVersionInfo ToVersion
        {
            get
            {
                return upgradeSet.ToVersion;
            }
        }

        /// <summary>
        /// Every record from every loaded tree is in this index, keyed by UUID.
        /// </summary>
        private readonly Dictionary<string, RecordAccessor> recordsMap = new Dictionary<string, RecordAccessor>();

        /// <summary>
        /// All loaded records start with UpdateType.None, so only later edits make them show up as
        /// updated.
        /// </summary>
        internal ResolverConext(DBUpgradeSet set, SetStructures setStructures)
        {
            upgradeSet = set;
            this.setStructures = setStructures;
            master = BuildRecordAccessors(new DBNodeTreeNode(set.MasterSet), UpdateType.None);
            foreach (DBUpgradeRelatedSets sets in set.RelatedSets)
            {
                foreach (DBNode node in sets.RelatedSets)
                {
                    BuildRecordAccessors(new DBNodeTreeNode(node), UpdateType.None);
                }
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate UUID, so a UUID may appear only once across all
        /// loaded and created trees.
        /// </summary>
        private RecordAccessor BuildRecordAccessors(DBNodeTreeNode treeNode, UpdateType updateType)
        {
            var node = RecordAccessor.Create(treeNode, updateType, this);
            node.Value.ForEach((x) =>
            {
                recordsMap.Add(x.UUID, x);
            });
            return node.Key;
        }

        public IRecordAccessor FindRecordByUUID(string uuid)
        {
            if (this.recordsMap.ContainsKey(uuid))
            {
                return recordsMap[uuid];
            }
            return null;
        }

        /// <summary>
        /// This is a linear scan over all indexed records, matching the set name exactly.
        /// </summary>
        public List<IRecordAccessor> FindRecordByName(string name)
        {
            return this.recordsMap.Where(x => x.Value.Name == name).Select(y => y.Value).ToList<IRecordAccessor>();
        }

        /// <summary>
        /// A top record carries both Create and Add flags.
        /// </summary>
        public IRecordAccessor CreateTopRecord(string name)
        {
            var newTopRecord = CreateNewRecord(name) as RecordAccessor;
            newTopRecord.SetUpdate(UpdateType.Add);
            return newTopRecord;
        }

        /// <summary>
        /// This scans every record of the host set. It keeps those whose reference field resolves
        /// to a record with the same UUID as the target. Plain values and unindexed references
        /// never match.
        /// </summary>
        public List<IRecordAccessor> FindRecordReferToUUID(string hostSetName, string hostFieldName, IRecordAccessor referToRecord)
        {
            List<IRecordAccessor> records = new List<IRecordAccessor>();
            foreach (var x in FindRecordByName(hostSetName))
            {
                var refRecord = x.GetFieldReferRecord(hostFieldName);
                if (refRecord != null && refRecord.UUID == referToRecord.UUID)
                {
                    records.Add(x);
                }
            }
            return records;
        }

        /// <summary>
        /// Any non-zero flag combination counts as updated.
        /// </summary>
        internal List<RecordAccessor> GetUpdatedRecords()
        {
            return this.recordsMap.Where(x => x.Value.ResolveUpdateType != UpdateType.None).Select(y => y.Value).ToList();
        }

        internal List<DBResolverReferChange> GetAllReferChanges()
        {
            List<DBResolverReferChange> referChanges = new List<DBResolverReferChange>();
            foreach (var record in recordsMap.Values)
            {
                referChanges.AddRange(record.GetReferChanges());
            }
            return referChanges;
        }

        /// <summary>
        /// Order flags are set only by CheckOrderChange. Call this before GetUpdatedRecords if
        /// reordered records are to be reported.
        /// </summary>
        internal void RefreshRecordsOrder()
        {
            foreach (var record in this.recordsMap.Values)
            {
                record.CheckOrderChange();
            }
        }
    }
}
