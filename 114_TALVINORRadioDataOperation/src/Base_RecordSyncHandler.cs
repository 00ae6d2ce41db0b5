/*
 * Builds a SyncData_Record from a top-level BL record by calling the base handler, then tags some
 * record types with extra UUID data. Default_RecordSyncHandler and WifiNetwork_RecordSyncHandler
 * return exactly what the base builds. The repeater handler produces data only for records whose
 * CP_PERSTYPE equals the DMR3TRUNKING key. For those records it adds the record's UUID as
 * "ConvPersUUID" and, when the reference parses, links the referenced DMR3 system UUID as a child.
 * The SU handler tags every record with its own UUID as "DMR3SystemUUID" and does no type check.
 */
using System;
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;
using Common.RadioDataHandler.Framework;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// Default handler for one type of syncdata
    /// </summary>
    public class Default_RecordSyncHandler : BL.RadioDataHandler.Interface.Base_RecordSyncHandler
    {
        public Default_RecordSyncHandler(MapOfOneTypeOfRecset thisMapOfRecSet)
            : base(thisMapOfRecSet)
        {
        }
    }

    public class RepeaterDMR3System_RecordSyncHandler : BL.RadioDataHandler.Interface.Base_RecordSyncHandler
    {
        public RepeaterDMR3System_RecordSyncHandler(MapOfOneTypeOfRecset thisMapOfRecSet)
            : base(thisMapOfRecSet)
        {
        }

        public override SyncData_Record GenerateSyncDataFromBLRecord(IRecord TopRecord,
                                                                     DataUsage DataUsageOption,
                                                                     ICE_Creater _CE_Creater,
                                                                     ISyncMapHandler _SyncMapHandler)
        {
            // The value of the CP_PERSTYPE list child decides whether this record yields sync data
            // at all.
            string conPersType = (TopRecord.GetChild(CP_CONPERS_Lov.CP_PERSTYPE) as IListField).Value;
            // This is a plain string comparison against the key, so any other personality type, or
            // a null value, takes the else branch.
            if (conPersType == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                SyncData_Record result = base.GenerateSyncDataFromBLRecord(TopRecord, DataUsageOption, _CE_Creater, _SyncMapHandler);
                // The UUID item is added after the base record is built, so it is appended to
                // whatever the base produced.
                result.AddFieldItem(SyncDataTypes.UUID, new SyncData_FieldItem("ConvPersUUID", TopRecord.UUID));

                Guid DMR3SysUuid;
                // Guid.TryParse returns false for an empty, null or malformed reference value, so
                // that case adds no child UUID and the record is still returned.
                if (Guid.TryParse((TopRecord.GetField(CP_CONPERS_DMR3_Lov.DataFields.CP_DMR3SYSTEM) as IRefField).Value, out DMR3SysUuid))//[MTSS00050614]
                {
                    // Links this personality record to the DMR3 system record it references, by
                    // that record's UUID.
                    result.Add_SyncDataReferChildUuids(DMR3SysUuid);
                }
                return result;
            }
            else
            {
                // Every personality type other than DMR3 trunking gets null instead of a record.
                return null;
            }
        }
    }

    public class SUDMR3System_RecordSyncHandler : BL.RadioDataHandler.Interface.Base_RecordSyncHandler
    {
        public SUDMR3System_RecordSyncHandler(MapOfOneTypeOfRecset thisMapOfRecSet)
            : base(thisMapOfRecSet)
        {
        }

        public override SyncData_Record GenerateSyncDataFromBLRecord(IRecord TopRecord,
                                                                     DataUsage DataUsageOption,
                                                                     ICE_Creater _CE_Creater,
                                                                     ISyncMapHandler _SyncMapHandler)
        {
            SyncData_Record result = base.GenerateSyncDataFromBLRecord(TopRecord, DataUsageOption, _CE_Creater, _SyncMapHandler);
            // Unlike the repeater handler, there is no personality check here, so every record
            // passed in is tagged with its own UUID.
            result.AddFieldItem(SyncDataTypes.UUID, new SyncData_FieldItem("DMR3SystemUUID", TopRecord.UUID));
            return result;
        }
    }

    public class WifiNetwork_RecordSyncHandler : BL.RadioDataHandler.Interface.Base_RecordSyncHandler
    {
        public WifiNetwork_RecordSyncHandler(MapOfOneTypeOfRecset thisMapOfRecSet)
            : base(thisMapOfRecSet)
        {
        }

        public override SyncData_Record GenerateSyncDataFromBLRecord(IRecord TopRecord,
                                                                     DataUsage DataUsageOption,
                                                                     ICE_Creater _CE_Creater,
                                                                     ISyncMapHandler _SyncMapHandler)
        {
            // The base result is returned unchanged.
            SyncData_Record result = base.GenerateSyncDataFromBLRecord(TopRecord, DataUsageOption, _CE_Creater, _SyncMapHandler);
            return result;
        }
    }
}
