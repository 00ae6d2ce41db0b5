/*
 * Converts the state a ResolverConext holds after its resolvers run into DBResolverSaveData. For
 * each updated record it emits at most one node update, plus the relationship changes that the
 * record's update flags call for. It then appends one relationship change per reference change.
 * Links to a parent record go to RelationshipChange, and records without such a parent go to
 * ConfigRelationshipChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace BL.DBUpgrade
{
    class ResolverSaveDataBuilder
    {
        readonly ResolverConext context;
        readonly DBResolverSaveData saveData;
        /// <summary>
        /// new Guid throws FormatException if the master UUID is not a GUID string; all three
        /// change lists start empty, so Build only appends to them.
        /// </summary>
        public ResolverSaveDataBuilder(ResolverConext context)
        {
            this.context = context;
            this.saveData = new DBResolverSaveData
            {
                ToVersion = this.context.ToVersion,
                MasterId = new Guid(context.Master.UUID)
            };
            this.saveData.DBNodeChange = new List<DBUpdate>();
            this.saveData.RelationshipChange = new List<RelationshipMap>();
            this.saveData.ConfigRelationshipChanges = new List<ConfigRelationshipChange>();
        }

        /// <summary>
        /// The context's record order is refreshed before the updated records are enumerated;
        /// reference changes are appended after all record changes.
        /// </summary>
        public DBResolverSaveData Build()
        {
            context.RefreshRecordsOrder();
            foreach (var record in this.context.GetUpdatedRecords())
            {
                this.BuildDBUpdate(record);
                this.BuildRelationshipMap(record);
            }

            this.BuildForReferenceChanges();
            return saveData;
        }

        /// <summary>
        /// Picks one modifier by precedence: Delete, then Create, then Modify. A record flagged
        /// Create and Modify gives one CREATE update, and one flagged Delete and Create gives only
        /// DELETE. A record with none of these flags adds no update.
        /// </summary>
        private void BuildDBUpdate(RecordAccessor record)
        {
            DBUpdate dbUpdate = null;
            if ((record.ResolveUpdateType & UpdateType.Delete) == UpdateType.Delete)
            {
                dbUpdate = this.CreateDBUpdate(record, RecordModifier.DELETE);
            }
            else if ((record.ResolveUpdateType & UpdateType.Create) == UpdateType.Create)
            {
                dbUpdate = this.CreateDBUpdate(record, RecordModifier.CREATE);
            }
            else if ((record.ResolveUpdateType & UpdateType.Modify) == UpdateType.Modify)
            {
                dbUpdate = this.CreateDBUpdate(record, RecordModifier.MODIFY);
            }

            if (dbUpdate != null)
            {
                saveData.DBNodeChange.Add(dbUpdate);
            }
        }

        private void BuildRelationshipMap(RecordAccessor record)
        {

            // Remove and Delete both unlink the record. With no original parent it is removed at
            // configuration level. Otherwise the REMOVE uses the original parent, replacing the
            // current parent that CreateRelationshipMap set.
            if ((record.ResolveUpdateType & (UpdateType.Remove | UpdateType.Delete)) != 0)
            {
                if (record.OriginParentSummary == null)
                {
                    var configRelationshipChange = this.CreateConfigRelationshipChange(record, ConfigRelationshipChangeType.Remove);
                    this.saveData.ConfigRelationshipChanges.Add(configRelationshipChange);
                }
                else
                {
                    var relationship = this.CreateRelationshipMap(record, RelationshipModifier.REMOVE);
                    relationship.Parent = record.OriginParentSummary;
                    this.saveData.RelationshipChange.Add(relationship);
                }
                
            }

            // Checked independently of removal, so a record flagged Remove and Add yields both a
            // removal and an ADD, which takes the record's new index as Order. With no current
            // parent, the add is at configuration level.
            if ((record.ResolveUpdateType & UpdateType.Add) == UpdateType.Add)
            {
                if (record.Parent != null)
                {
                    var relationship = this.CreateRelationshipMap(record, RelationshipModifier.ADD);
                    relationship.Order = record.NewIndex;
                    this.saveData.RelationshipChange.Add(relationship);
                }
                else
                {
                    var configRelationshipChange = this.CreateConfigRelationshipChange(record, ConfigRelationshipChangeType.Add);
                    this.saveData.ConfigRelationshipChanges.Add(configRelationshipChange);
                }
                
            }

            // Equality, not a flag test: a REORDER is emitted only when Order is the sole flag, so
            // a record flagged Add and Order gets no separate REORDER.
            if (record.ResolveUpdateType == UpdateType.Order)
            {
                var relationship = this.CreateRelationshipMap(record, RelationshipModifier.REORDER);
                relationship.Order = record.NewIndex;
                this.saveData.RelationshipChange.Add(relationship);
            }

        }

        /// <summary>
        /// The node comes from the record's CreateSelfDBNode, and the impacted product map starts
        /// empty.
        /// </summary>
        internal DBUpdate CreateDBUpdate(RecordAccessor record, RecordModifier modifier)
        {
            var recordDBNode = record.CreateSelfDBNode();
            DBUpdate dbUpdate = new DBUpdate
            {
                ImpactedProductFamilyAndVersion = new Dictionary<ProductFamily, string>(),
                node = recordDBNode,
                recordModifier = modifier
            };
            return dbUpdate;
        }


        /// <summary>
        /// Parent defaults to the record's current parent summary, and the relationship is named
        /// after the record's set name; the child summary carries only type and UUID.
        /// </summary>
        internal RelationshipMap CreateRelationshipMap(RecordAccessor record, RelationshipModifier relationshipModifier)
        {
            RelationshipMap relationship = new RelationshipMap
            {
                Parent = record.CreateParentRecordSummary(),
                Child = new RecordSummary()
                {
                    RecordType = record.Name,
                    UUID = record.UUID
                },
                RelationshipChange = relationshipModifier,
                RelationshipName = record.Name,
                IsNeedCheckRelationShip = false
            };
            return relationship;
        }

        private ConfigRelationshipChange CreateConfigRelationshipChange(RecordAccessor record, ConfigRelationshipChangeType changeType)
        {
            ConfigRelationshipChange configChange = new ConfigRelationshipChange()
            {
                Record = new RecordSummary()
                {
                    RecordType = record.Name,
                    UUID = record.UUID
                },
                ChangeType = changeType
            };
            return configChange;
        }

        /// <summary>
        /// Each reference change builds its own relationship, added after all record-level changes.
        /// </summary>
        private void BuildForReferenceChanges()
        {
            foreach (var refChange in this.context.GetAllReferChanges())
            {
                var relationship = refChange.BuildRelationShipChanges();
                this.saveData.RelationshipChange.Add(relationship);
            }
        }

    }
}
