/*
 * Builds the sync data for a data profile through the base conversion and adds the source record's
 * UUID as a field. Unlike the system handlers, it files that field under the data profile sync
 * type rather than the record type.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.RadioDataHandler.Interface;

namespace ASTRO.RadioDataOperation
{
    public class DataProfiles_RecordSyncHandler : Base_RecordSyncHandler
    {
        public DataProfiles_RecordSyncHandler(MapOfOneTypeOfRecset thisMapOfRecSet)
            : base(thisMapOfRecSet)
        {
        }
      
        public override SyncData_Record GenerateSyncDataFromBLRecord(BL.Core.Interface.IRecord TopRecord, Pritatro.CommonCPS.Server.CommonDBConstants.DataUsage DataUsageOption, ICE_Creater _CE_Creater, ISyncMapHandler _SyncMapHandler)
        {
            SyncData_Record syncRecord = base.GenerateSyncDataFromBLRecord(TopRecord, DataUsageOption, _CE_Creater, _SyncMapHandler);
            syncRecord.AddFieldItem(SyncDataTypes.DPROFILE, new SyncData_FieldItem("RefTrueRecordUUID", TopRecord.UUID));
            return syncRecord;
        }
    }
}
