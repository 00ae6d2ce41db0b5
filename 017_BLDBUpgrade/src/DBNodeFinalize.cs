/*
 * Computes the record deletions and dropped-reference removals that a database upgrade produces,
 * in two phases. GetPreData walks a set's tree before saving and captures each named record by
 * UUID, with its parent summary and any reference fields that the latest set structure no longer
 * defines. ProcessSaveData later compares that snapshot with the records still present in the save
 * data. It adds a DELETE update and a REMOVE relationship for each missing record and a
 * REMOVEREFER for each dropped field on a surviving record, then flags the sync records. The
 * DBUpgradePreFinalizeData snapshot is the only state carried between the two phases.
 */
using System;
using System.Collections.Generic;

using System.Linq;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using BL.Core.Interface;
using Record = Pritatro.CommonCPS.Server.EntityModel.Record;


namespace BL.DBUpgrade
{
    class DBNodeFinalize
    {
        /// <summary>
        /// Supplies the latest structure for each set name; used to tell which fields a record's
        /// set still defines.
        /// </summary>
        readonly SetStructures setStructures = null;

        public DBNodeFinalize(SetStructures setStructures)
        {
            this.setStructures = setStructures;
        }

        /// <summary>
        /// A node is collected only if the tree marks it as a record, its inner node is a Record,
        /// and its set name is non-empty; any other node is skipped.
        /// </summary>
        public DBUpgradePreFinalizeData GetPreData(DBNode set)
        {
            DBUpgradePreFinalizeData preData = new DBUpgradePreFinalizeData();
            DBNodeTreeNode headNode = new DBNodeTreeNode(set);


            headNode.FrontTraverse(node =>
            {
                if (!node.IsRecord)
                {
                    return;
                }

                Record record = node.InnerNode as Record;
                if (record == null)
                {
                    return;
                }

                string name = node.SetName;

                if (string.IsNullOrEmpty(name))
                {
                    return;
                }

                RecordSummary parentRecord = this.CreateParentRecordSummary(node);
                // Dictionary.Add throws ArgumentException if the same UUID appears twice in the
                // tree.
                preData.AllRecords.Add(record.UUID, new RecordInfo() { Name = name, Record = record, ParentRecord = parentRecord });

                var deletedReferFields = this.GetDeletedReferFields(node.InnerNode as Record, node.SetName);
                preData.DeletedReferenceFields.AddRange(deletedReferFields);

            });

            return preData;
        }

        /// <summary>
        /// Returns null for a record with no record ancestor; that null becomes the Parent of the
        /// REMOVE relationship if this record is later deleted.
        /// </summary>
        private RecordSummary CreateParentRecordSummary(DBNodeTreeNode node)
        {
            DBNodeTreeNode parentRecordNode = node.GetParentRecord();

            if (parentRecordNode == null)
            {
                return null;
            }

            Record parentRecord = parentRecordNode.InnerNode as Record;
            string parentRecordType = parentRecordNode.SetName;
            return new RecordSummary() { UUID = parentRecord.UUID, RecordType = parentRecordType, Timestamp = parentRecord.Timestamp, Extention = parentRecord.Extention };

        }

        /// <summary>
        /// Returns reference fields of oldRecord whose names are missing from the latest structure
        /// of setName and whose value passes IsUnqiueRecordIdentifier. An unknown set yields an
        /// empty list. Example: old children a and refX, new structure has only a, so refX is
        /// reported if its value qualifies.
        /// </summary>
        private IEnumerable<DeletedReferenceField> GetDeletedReferFields(Record oldRecord, string setName)
        {
            List<DeletedReferenceField> deletedReferenceFields = new List<DeletedReferenceField>();
            if (!this.setStructures.IsSetExist(setName))
            {
                return deletedReferenceFields;
            }

            HashSet<string> newRecordProps = new HashSet<string>(this.setStructures.GetNewRecord(setName).ChildNodesList.Select(x => x.Name));

            // A record with no child list yields nothing.
            if (oldRecord.ChildNodesList != null)
            {
                foreach (DBNode node in oldRecord.ChildNodesList)
                {
                    if (!newRecordProps.Contains(node.Name))
                    {
                        DBRefField refereceField = node as DBRefField;
                        if (refereceField != null && refereceField.Value.IsUnqiueRecordIdentifier())
                        {
                            deletedReferenceFields.Add(new DeletedReferenceField
                            {
                                Field = node as DBRefField,
                                HostRecord = new RecordSummary() { UUID = oldRecord.UUID, RecordType = setName, Timestamp = oldRecord.Timestamp, Extention = oldRecord.Extention }
                            });
                        }
                    }
                }
            }


            return deletedReferenceFields;
        }

        /// <summary>
        /// Deleted records are found before their DELETE updates are appended to UpdatedRecords,
        /// because the lookup treats every record in UpdatedRecords as still present. The reference
        /// step then uses the deleted set to skip fields whose host is going away.
        /// </summary>
        public void ProcessSaveData(BLEditSaveDataArg saveData, DBUpgradePreFinalizeData preData)
        {
            var deletedRecords = this.GetDeletedRecords(saveData, preData);
            foreach (var deletedRecord in deletedRecords.Values)
            {
                saveData.UpdatedRecords.Add(deletedRecord.Key);
                saveData.RelationshipChanges.Add(deletedRecord.Value);
            }
            var deletedReferenceFieldRelationChanges = this.BuildDeletedRefFieldsRelationship(preData, deletedRecords);
            saveData.RelationshipChanges.AddRange(deletedReferenceFieldRelationChanges);

            this.ForceSyncData(saveData);
        }

        /// <summary>
        /// Keys are record UUIDs. Example: the snapshot holds A, B and C and the updated trees
        /// contain A and C, so only B is returned, paired with its DELETE update and REMOVE
        /// relationship.
        /// </summary>
        private Dictionary<string, KeyValuePair<DBUpdate, RelationshipMap>> GetDeletedRecords(BLEditSaveDataArg saveData, DBUpgradePreFinalizeData preData)
        {
            HashSet<string> leftRecordUuids = this.GetAllLeftRecords(saveData);
            Dictionary<string, KeyValuePair<DBUpdate, RelationshipMap>> deletedRecordsUpdate = new Dictionary<string, KeyValuePair<DBUpdate, RelationshipMap>>();
            foreach (var recordKeyValue in preData.AllRecords)
            {
                if (!leftRecordUuids.Contains(recordKeyValue.Key))
                {
                    var update = this.CreateDeleteUpdates(recordKeyValue.Value);
                    deletedRecordsUpdate.Add(recordKeyValue.Key, update);
                }
            }
            return deletedRecordsUpdate;
        }

        private KeyValuePair<DBUpdate, RelationshipMap> CreateDeleteUpdates(RecordInfo recordInfo)
        {
            // The record is wrapped in a RefSet named after its set, so the update carries the set
            // name along with the record.
            DBNode node = new RefSet() { Name = recordInfo.Name, ChildNodesList = new List<DBNode>() { recordInfo.Record } };

            DBUpdate dbUpdate = new DBUpdate
            {
                recordModifier = RecordModifier.DELETE,
                node = node,
                IsIgnoredFieldModified = false,
                ImpactedProductFamilyAndVersion = new Dictionary<ProductFamily, string>(),
            };
            dbUpdate.ImpactedProductFamilyAndVersion = new Dictionary<ProductFamily, string>();
            // Unlinks the record from the parent captured in the snapshot; Parent is null when it
            // had no record ancestor.
            RelationshipMap relationShipUpdate = new RelationshipMap()
            {
                Parent = recordInfo.ParentRecord,
                Child = new RecordSummary() { UUID = recordInfo.Record.UUID, RecordType = recordInfo.Name },
                RelationshipChange = RelationshipModifier.REMOVE,
                RelationshipName = recordInfo.Name,
                IsNeedCheckRelationShip = false
            };

            return new KeyValuePair<DBUpdate, RelationshipMap>(dbUpdate, relationShipUpdate);
        }

        /// <summary>
        /// Gathers the UUIDs of the records in every updated node tree; the cast assumes each node
        /// returned by GetAllRecords wraps a Record.
        /// </summary>
        private HashSet<string> GetAllLeftRecords(BLEditSaveDataArg saveData)
        {
            HashSet<string> allLeftRecords = new HashSet<string>();
            foreach (var dbUpdate in saveData.UpdatedRecords)
            {
                DBNodeTreeNode headNode = new DBNodeTreeNode(dbUpdate.node);
                var allRecords = headNode.GetAllRecords();
                allRecords.ForEach(y =>
                {
                    allLeftRecords.Add((y.InnerNode as Record).UUID);
                });
            }
            return allLeftRecords;
        }

        /// <summary>
        /// Emits a REMOVEREFER from the host record to the referenced UUID, named after the field,
        /// only when the host itself is not being deleted; fields on deleted hosts produce nothing
        /// here.
        /// </summary>
        private List<RelationshipMap> BuildDeletedRefFieldsRelationship(DBUpgradePreFinalizeData preData, Dictionary<string, KeyValuePair<DBUpdate, RelationshipMap>> deletedRecords)
        {
            List<RelationshipMap> relationships = new List<RelationshipMap>();
            foreach (var field in preData.DeletedReferenceFields)
            {
                if (!deletedRecords.ContainsKey(field.HostRecord.UUID))
                {
                    RelationshipMap relationshipChange = new RelationshipMap();
                    relationshipChange.RelationshipChange = RelationshipModifier.REMOVEREFER;
                    relationshipChange.Parent = field.HostRecord;
                    relationshipChange.Child = new RecordSummary() { UUID = field.Field.Value };
                    relationshipChange.RelationshipName = field.Field.Name;
                    relationships.Add(relationshipChange);
                }
            }
            return relationships;
        }

        /// <summary>
        /// Sets IsNeedSyncHOptionData on every non-null value in SyncRecords; null values are
        /// skipped.
        /// </summary>
        private void ForceSyncData(BLEditSaveDataArg saveData)
        {
            foreach (var recordDataCarrier in saveData.SyncRecords)
            {
                var sourceRecordDataCarrier = recordDataCarrier.Value;
                if (sourceRecordDataCarrier != null)
                {
                    sourceRecordDataCarrier.IsNeedSyncHOptionData = true;
                }
            }
        }

    }
}
