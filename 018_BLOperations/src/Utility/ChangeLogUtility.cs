using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;
using BL.DBNodeOperation;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Operations
{
    /// <summary>
    /// Turns a document's change log into the data the server saves: record updates, relationship
    /// changes, the changed configuration root records and the top records the changes touch.
    /// </summary>
    internal static class ChangeLogUtility
    {
        private const string ConfigsSetName = "Configs";

        /// <summary>
        /// Added records are created and deleted ones deleted (each with its ADD or REMOVE from the
        /// owning record); other records whose values changed are modified. Selected and unselected
        /// records are added to or removed from their owner, reordered ones carry their new index
        /// and a changed reference field updates the reference of its record.
        /// </summary>
        public static KeyValuePair<List<DBUpdate>, List<RelationshipMap>> GetSaveData(DocChangedLog changedLog, PACType pacType)
        {
            var updates = new List<DBUpdate>();
            var relationships = new List<RelationshipMap>();

            foreach (IRecord record in changedLog.AddRecods.Values)
            {
                updates.Add(CreateDBUpdate(record, RecordModifier.CREATE));
                relationships.Add(CreateRelationshipMap(record, RelationshipModifier.ADD));
            }

            foreach (IRecord record in changedLog.DelRecords.Values)
            {
                updates.Add(CreateDBUpdate(record, RecordModifier.DELETE));
                relationships.Add(CreateRelationshipMap(record, RelationshipModifier.REMOVE));
            }

            foreach (var pair in changedLog.ValueChangeRecords.Where(x => !changedLog.AddRecods.ContainsKey(x.Key) && !changedLog.DelRecords.ContainsKey(x.Key)))
            {
                updates.Add(CreateDBUpdate(pair.Value, RecordModifier.MODIFY));
            }

            relationships.AddRange(changedLog.SelectRecords.Values.Select(x => CreateRelationshipMap(x, RelationshipModifier.ADD)));
            relationships.AddRange(changedLog.UnSelectRecords.Values.Select(x => CreateRelationshipMap(x, RelationshipModifier.REMOVE)));
            relationships.AddRange(changedLog.OrderChangedRecords.Where(x => !changedLog.AddRecods.ContainsKey(x.Key) && !changedLog.DelRecords.ContainsKey(x.Key))
                .Select(x => CreateRelationshipMap(x.Value, RelationshipModifier.REORDER)));

            foreach (IRefField refField in changedLog.ReferChangedFields)
            {
                relationships.Add(new RelationshipMap
                {
                    Parent = CreateRecordSummary(refField.Parent as IRecord),
                    Child = CreateRecordSummary(refField.SelRecord),
                    RelationshipName = refField.Name,
                    RelationshipChange = RelationshipModifier.UpdateReference
                });
            }

            return new KeyValuePair<List<DBUpdate>, List<RelationshipMap>>(updates, relationships);
        }

        /// <summary>
        /// The changed records of the configuration root ("Configs") under one node of that name;
        /// null when the root is unchanged.
        /// </summary>
        public static DBNode GetConfigurationRootNodeChanges(DocChangedLog changedLog)
        {
            var rootRecords = changedLog.ValueChangeRecords.Values.Where(x => x.RecSet.Name == ConfigsSetName).ToList();
            if (!rootRecords.Any())
            {
                return null;
            }

            var node = new DBNode { Name = ConfigsSetName };
            rootRecords.ForEach(x => node.AddChild(CreateRecordNode(x)));
            return node;
        }

        public static List<string> GetAllChangesImpactedTopUuids(DocChangedLog changedLog)
        {
            return OptionListCaculateUtility.GetTopRecordFromChangeLog(changedLog).Select(x => x.UUID).ToList();
        }

        public static List<RecordSummary> GetAllAncestorRecordSummary(DocChangedLog changedLog)
        {
            return OptionListCaculateUtility.GetTopRecordFromChangeLog(changedLog).Select(CreateRecordSummary).ToList();
        }

        private static DBUpdate CreateDBUpdate(IRecord record, RecordModifier modifier)
        {
            var node = new DBNode { Name = record.RecSet.Name };
            node.AddChild(CreateRecordNode(record));
            return new DBUpdate
            {
                node = node,
                recordModifier = modifier,
                ImpactedProductFamilyAndVersion = new Dictionary<ProductFamily, string>()
            };
        }

        /// <summary>
        /// The record with its stored fields, leaving out virtual, radio-specific and common fields
        /// as the document export does.
        /// </summary>
        private static Record CreateRecordNode(IRecord record)
        {
            var node = RecordToDBNodeUtil.CreateRecord(record);
            foreach (IField field in record.FieldsCollection.Values.Where(RecordToDBNodeUtil.IsStoredField))
            {
                node.AddChild(RecordToDBNodeUtil.CreateField(field));
            }

            return node;
        }

        private static RelationshipMap CreateRelationshipMap(IRecord record, RelationshipModifier modifier)
        {
            return new RelationshipMap
            {
                Parent = CreateRecordSummary(record.Parent?.Parent as IRecord),
                Child = CreateRecordSummary(record),
                RelationshipName = record.RecSet.Name,
                RelationshipChange = modifier,
                Order = record.RecNum
            };
        }

        private static RecordSummary CreateRecordSummary(IRecord record)
        {
            return record == null ? null : new RecordSummary { UUID = record.UUID, RecordType = record.RecSet.Name, Timestamp = record.Timestamp };
        }
    }
}
