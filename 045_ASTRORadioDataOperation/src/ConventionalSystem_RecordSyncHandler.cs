/*
 * Builds the sync data for a conventional system record. The base class converts the
 * business-layer record, and this class then appends the conventional system type and the record's
 * own UUID. Unlike the trunking handlers, it adds no subtype and does no equipment reference
 * check.
 */
using System;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;

namespace ASTRO.RadioDataOperation
{
    public class ConventionalSystem_RecordSyncHandler : Base_RecordSyncHandler
    {
        public ConventionalSystem_RecordSyncHandler(MapOfOneTypeOfRecset thisMapOfRecSet)
            :base(thisMapOfRecSet)
        {
            
        }

        public override SyncData_Record GenerateSyncDataFromBLRecord(BL.Core.Interface.IRecord TopRecord, DataUsage DataUsageOption, ICE_Creater _CE_Creater, ISyncMapHandler _SyncMapHandler)
        {
            SyncData_Record syncRecord = base.GenerateSyncDataFromBLRecord(TopRecord, DataUsageOption, _CE_Creater, _SyncMapHandler);
            int count = syncRecord.Get_SyncFieldsAndValue().Keys.Count();
            syncRecord.AddFieldItem(SyncDataTypes.RECORD,
                new SyncData_FieldItem("SystemType",
                    AstroSystemType.Conventional));
           
            // The source record's UUID is stored as a record-level field.
            syncRecord.AddFieldItem(SyncDataTypes.RECORD,
                new SyncData_FieldItem("RefTrueRecordUUID", TopRecord.UUID));
            
            
            return syncRecord;
        }
    }
}
