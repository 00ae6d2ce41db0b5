/*
 * Extends the base zone sync data with referenced child UUIDs. Each ZoneItems entry whose
 * ZP_PERSIT reference selects a record with CP_PERSTYPE set to DMR3 trunking adds that reference's
 * value, parsed as a GUID.
 */
using System;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using CommonError;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using RFResourceRepository;

namespace TALVINOR.RadioDataOperation
{
    public class Zone_RecordSyncHandler : Base_RecordSyncHandler
    {
        public Zone_RecordSyncHandler(MapOfOneTypeOfRecset thisMapOfRecSet)
            : base(thisMapOfRecSet)
        {
        }

        public override SyncData_Record GenerateSyncDataFromBLRecord(IRecord TopRecord, DataUsage DataUsageOption, ICE_Creater _CE_Creater, ISyncMapHandler _SyncMapHandler)
        {
            // Start from the base result so that this method only adds the extra child UUIDs.
            SyncData_Record thisResult = base.GenerateSyncDataFromBLRecord(TopRecord, DataUsageOption, _CE_Creater, _SyncMapHandler);

            //find child uuids
            var listRec = TopRecord.GetChild("ZoneItems") as IRecSet;
            foreach (IRecord item in listRec.Children)
            {

                var refField = item.GetChild("ZP_PERSIT") as IRefField;
                var rec = refField.SelRecord;
                // Entries whose reference selects no record are skipped.
                if (rec != null)
                {
                    var recType = (rec.GetChild("CP_PERSTYPE") as IListField).Value;
                    // Only the DMR3 trunking type adds a child, and any other type is ignored.
                    if (recType == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
                    {
                        // A reference value that does not parse as a GUID is skipped without
                        // raising an error.
                        if (Guid.TryParse(refField.Value, out Guid UUIDvalue))
                        {
                            thisResult.Add_SyncDataReferChildUuids(UUIDvalue);
                        }

                    }
                }

            }


            return thisResult;

        }
    }
}
