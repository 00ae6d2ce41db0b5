/*
 * Builds the sync data for a trunking system record. The base class first converts the
 * business-layer record, and this class then appends fixed record-level values and the record's
 * own UUID. It then links the fixed network equipment that the record references as a child UUID.
 * A record whose equipment reference does not parse as a GUID raises an exception, so no sync
 * record is returned for it.
 */
using System;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using CommonException = Pritatro.Common.LegacyCustomException.LegacyCommonException;

namespace ASTRO.RadioDataOperation
{
    public class ASTRO25TrunkingSystem_RecordSyncHandler : Base_RecordSyncHandler
    {
        public ASTRO25TrunkingSystem_RecordSyncHandler(MapOfOneTypeOfRecset thisMapOfRecSet)
            :base(thisMapOfRecSet)
        {
            
        }

        public override SyncData_Record GenerateSyncDataFromBLRecord(BL.Core.Interface.IRecord TopRecord, DataUsage DataUsageOption, ICE_Creater _CE_Creater, ISyncMapHandler _SyncMapHandler)
        {
            // The base call must run first, because every field added below is appended onto the
            // record it returns.
            SyncData_Record syncRecord = base.GenerateSyncDataFromBLRecord(TopRecord, DataUsageOption, _CE_Creater, _SyncMapHandler);
            int count = syncRecord.Get_SyncFieldsAndValue().Keys.Count();
            syncRecord.AddFieldItem(SyncDataTypes.RECORD,
                new SyncData_FieldItem("SystemType",
                    AstroSystemType.Trunking));
            syncRecord.AddFieldItem(SyncDataTypes.RECORD,
                new SyncData_FieldItem("SystemSubType",
                    AstroSystemSubType.ASTRO25_Trunking));
            syncRecord.AddFieldItem(SyncDataTypes.RECORD,
                new SyncData_FieldItem("ShuffeledBandPlan",
                    false));
            syncRecord.AddFieldItem(SyncDataTypes.RECORD,
                new SyncData_FieldItem("CnvGroupNumber",
                    -1));

            syncRecord.AddFieldItem(SyncDataTypes.RECORD,
                new SyncData_FieldItem("RefTrueRecordUUID", TopRecord.UUID));

            Guid UUIDFNE;
            // The reference field's text is parsed as a GUID; an empty or malformed value takes
            // the else branch and throws, so no sync record leaves here without its equipment
            // link.
            if (Guid.TryParse(((TopRecord.GetField("TrkSysFixedNetworkEquipment_42165") as IRefField).Value), out UUIDFNE))
            {
                syncRecord.Add_SyncDataReferChildUuids(UUIDFNE);
            }
            else
            {

                throw new CommonException(CommonErrorCode.PREDEFINEDVALUES_INVALID_REQUEST_FNE_DETAILS);

            }


            return syncRecord;
        }
    }
}
