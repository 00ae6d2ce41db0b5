/*
 * Builds the sync data for a common Type II trunking system record. The base class converts the
 * business-layer record, and this class then appends fixed record-level values: system type and
 * subtype, a WacnId of 1, a CnvGroupNumber of -1 and a null selected data profile name. The
 * record's own UUID follows those values. The referenced fixed network equipment is then attached
 * as a child UUID, and a missing or malformed reference ends in an exception instead of a result.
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
    public class CommonTypeIITrunkingSystem_RecordSyncHandler : Base_RecordSyncHandler
    {
        public CommonTypeIITrunkingSystem_RecordSyncHandler(MapOfOneTypeOfRecset thisMapOfRecSet)
            :base(thisMapOfRecSet)
        {
            
        }

        public override SyncData_Record GenerateSyncDataFromBLRecord(BL.Core.Interface.IRecord TopRecord, DataUsage DataUsageOption, ICE_Creater _CE_Creater, ISyncMapHandler _SyncMapHandler)
        {
            SyncData_Record syncRecord = base.GenerateSyncDataFromBLRecord(TopRecord, DataUsageOption, _CE_Creater, _SyncMapHandler);
            int count = syncRecord.Get_SyncFieldsAndValue().Keys.Count();
            syncRecord.AddFieldItem(SyncDataTypes.RECORD,
                new SyncData_FieldItem("SystemType",
                    AstroSystemType.Trunking));
            syncRecord.AddFieldItem(SyncDataTypes.RECORD,
                new SyncData_FieldItem("SystemSubType",
                    AstroSystemSubType.CommonType2));
            syncRecord.AddFieldItem(SyncDataTypes.RECORD,
                new SyncData_FieldItem("WacnId",
                    1));
            syncRecord.AddFieldItem(SyncDataTypes.RECORD,
                new SyncData_FieldItem("CnvGroupNumber",
                    -1));
            // The field is added with a null value rather than being left out.
            syncRecord.AddFieldItem(SyncDataTypes.RECORD,
                new SyncData_FieldItem("SelectedDataProfileName",
                    null));

            syncRecord.AddFieldItem(SyncDataTypes.RECORD,
                new SyncData_FieldItem("RefTrueRecordUUID", TopRecord.UUID));
            Guid UUIDFNE;
            // Any value that Guid.TryParse rejects, including an empty reference, leads to the
            // exception below.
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
