using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
    /// <summary>
    /// The field items one record holds for one sync data type: a record with data of several
    /// types is merged as one shell per type.
    /// </summary>
    internal class SyncRecordShell
    {
        internal Guid RecordUuid { get; private set; }

        internal SyncDataTypes TargetEntityType { get; private set; }

        internal List<SyncData_FieldItem> FieldItems { get; private set; }

        /// <summary>
        /// One shell per sync data type of the record, in the record's order; none when it has no
        /// sync data.
        /// </summary>
        internal static List<SyncRecordShell> CovertFromSyncDataSource(SyncDataSourceOfRecord record)
        {
            if (record.BLLSyncData == null)
            {
                return new List<SyncRecordShell>();
            }

            return record.BLLSyncData.Select(kv => new SyncRecordShell
            {
                RecordUuid = record.Uuid,
                TargetEntityType = kv.Key,
                FieldItems = kv.Value
            }).ToList();
        }

        /// <summary>
        /// The first field item with the given id, or null.
        /// </summary>
        internal SyncData_FieldItem GetFiledItemByID(string fieldID)
        {
            return FieldItems?.FirstOrDefault(item => item.FieldID == fieldID);
        }
    }
}
