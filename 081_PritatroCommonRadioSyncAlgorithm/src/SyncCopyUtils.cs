using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace Pritatro.Common.RadioSyncAlgorithm
{
    /// <summary>
    /// Carries a UUID replacement (ReplaceGuidHandler) into a record's sync data.
    /// </summary>
    public static class SyncCopyUtils
    {
        /// <summary>
        /// Replaces the record's own UUID, the UUIDs of the children it refers to and every sync
        /// field value that holds a replaced UUID, going down into nested field items. Each field
        /// whose value changed is noted in replacedValues under its field ID with its new value.
        /// </summary>
        public static void ReplaceIterative(SyncDataSourceOfRecord record, Dictionary<string, string> oldMappedNew, Dictionary<string, object> replacedValues)
        {
            record.Uuid = Map(record.Uuid, oldMappedNew);
            record.SyncDataReferChildUuids = record.SyncDataReferChildUuids?.Select(u => Map(u, oldMappedNew)).ToList();
            record.HoptionReferChildUuids = record.HoptionReferChildUuids?.Select(u => Map(u, oldMappedNew)).ToList();
            foreach (List<SyncData_FieldItem> items in record.BLLSyncData?.Values ?? Enumerable.Empty<List<SyncData_FieldItem>>())
            {
                ReplaceItems(items, oldMappedNew, replacedValues);
            }
        }

        private static void ReplaceItems(IEnumerable<SyncData_FieldItem> items, Dictionary<string, string> oldMappedNew, Dictionary<string, object> replacedValues)
        {
            foreach (SyncData_FieldItem item in items)
            {
                object newValue = item.FieldValue;
                if (item.FieldValue is string text && oldMappedNew.TryGetValue(text, out string newText))
                {
                    newValue = newText;
                }
                else if (item.FieldValue is Guid guid)
                {
                    newValue = Map(guid, oldMappedNew);
                }
                else if (item.FieldValue is IEnumerable<SyncData_FieldItem> nested)
                {
                    ReplaceItems(nested, oldMappedNew, replacedValues);
                }
                if (!Equals(newValue, item.FieldValue))
                {
                    item.FieldValue = newValue;
                    replacedValues[item.FieldID] = newValue;
                }
            }
        }

        private static Guid Map(Guid uuid, Dictionary<string, string> oldMappedNew)
        {
            return oldMappedNew.TryGetValue(uuid.ToString(), out string newUuid) ? new Guid(newUuid) : uuid;
        }
    }
}
