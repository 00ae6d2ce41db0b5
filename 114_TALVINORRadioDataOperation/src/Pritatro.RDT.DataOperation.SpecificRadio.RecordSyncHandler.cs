/*
 * Per-record-type sync handlers that build a SyncData_Record for a top-level business-layer
 * record. Each override first calls the base GenerateSyncDataFromBLRecord and then adds to its
 * result: extra identifying fields tagged Com_Important, or UUIDs of referenced records added as
 * child references. The repeater handler returns null unless the record is of type DMR3 trunking.
 * The zone handler scans its items for DMR3 trunking personalities. The default and Wi-Fi network
 * handlers add nothing to the base output.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// Has no override, so every behaviour comes from Base_RecordSyncHandler.
    /// </summary>
    public class Default_RecordSyncHandler : Base_RecordSyncHandler
    {
        public Default_RecordSyncHandler(
            MapOfOneTypeOfRecset thisMapOfRecSet
            ) : base(thisMapOfRecSet)
        {
        }
    }

    public class RepeaterDMR3System_RecordSyncHandler : Base_RecordSyncHandler
    {
        public RepeaterDMR3System_RecordSyncHandler(
            MapOfOneTypeOfRecset thisMapOfRecSet
            ) : base(thisMapOfRecSet)
        {
        }

        /// <summary>
        /// Callers must handle a null result, which comes back for any repeater record whose
        /// CP_PERSTYPE is not DMR3 trunking; otherwise the base record gains this record's own UUID
        /// and its DMR3 system reference.
        /// </summary>
        public override SyncData_Record GenerateSyncDataFromBLRecord(
            IRecord TopRecord,
            DataUsage DataUsageOption,
            ICE_Creater _CE_Creater,
            ISyncMapHandler _SyncMapHandler
            )
        {
            /* This ReocrdSyncHandler is for RepeaterDMR3System,
             * But Repeater system can contain DMR2 or DMR3,
             * This RecordSyncHandler cause a compatibility issue
             * to make RepeaterDMR3System can't be save on DMR repeater system.
             * It should only be actived on DMR3 System.
             */
            if ((( TopRecord.GetChild("CP_PERSTYPE") as IListField).Value  != CP_PERSTYPE_Lov.DMR3TRUNKING.Key)) return null;
            SyncData_Record syncData_Record = base.GenerateSyncDataFromBLRecord(
                TopRecord,
                DataUsageOption,
                _CE_Creater,
                _SyncMapHandler
                );

            // The record's own UUID is sent as ConvPersUUID, so the receiving side can identify
            // the personality by UUID.
            syncData_Record.AddFieldItem(
                SyncDataTypes.Com_Important,
                new SyncData_FieldItem("ConvPersUUID", TopRecord.UUID));

            Guid g;
            // A CP_DMR3SYSTEM value that is empty or not a Guid is skipped silently: no child
            // reference is added, but the record is still returned.
            if (Guid.TryParse(TopRecord.GetFieldNotNull<IRefField>("CP_DMR3SYSTEM").Value, out g))
            {
                syncData_Record.Add_SyncDataReferChildUuids(g);
            }

            return syncData_Record;
        }
    }

    public class SUDMR3System_RecordSyncHandler : Base_RecordSyncHandler
    {
        public SUDMR3System_RecordSyncHandler(
            MapOfOneTypeOfRecset thisMapOfRecSet
            ) : base(thisMapOfRecSet)
        {
        }

        public override SyncData_Record GenerateSyncDataFromBLRecord(
            IRecord TopRecord,
            DataUsage DataUsageOption,
            ICE_Creater _CE_Creater,
            ISyncMapHandler _SyncMapHandler
            )
        {
            SyncData_Record syncData_Record = base.GenerateSyncDataFromBLRecord(
                TopRecord,
                DataUsageOption,
                _CE_Creater,
                _SyncMapHandler
                );
            // The system's own UUID is added as DMR3SystemUUID, tagged Com_Important, on top of
            // the base sync data.
            syncData_Record.AddFieldItem(
                SyncDataTypes.Com_Important,
                new SyncData_FieldItem("DMR3SystemUUID", TopRecord.UUID));
            return syncData_Record;
        }
    }

    public class WifiNetwork_RecordSyncHandler : Base_RecordSyncHandler
    {
        public WifiNetwork_RecordSyncHandler(
            MapOfOneTypeOfRecset thisMapOfRecSet
            ) : base(thisMapOfRecSet)
        {
        }

        public override SyncData_Record GenerateSyncDataFromBLRecord(
            IRecord TopRecord,
            DataUsage DataUsageOption,
            ICE_Creater _CE_Creater,
            ISyncMapHandler _SyncMapHandler
            )
        {
            // A straight pass-through, so the output matches the base handler exactly.
            return base.GenerateSyncDataFromBLRecord(
                TopRecord,
                DataUsageOption,
                _CE_Creater,
                _SyncMapHandler
                );
        }
    }

    public class Zone_RecordSyncHandler : Base_RecordSyncHandler
    {
        public Zone_RecordSyncHandler(
            MapOfOneTypeOfRecset thisMapOfRecSet
            ) : base(thisMapOfRecSet)
        {
        }

        public override SyncData_Record GenerateSyncDataFromBLRecord(
            IRecord TopRecord,
            DataUsage DataUsageOption,
            ICE_Creater _CE_Creater,
            ISyncMapHandler _SyncMapHandler
            )
        {
            SyncData_Record syncData_Record = base.GenerateSyncDataFromBLRecord(
                TopRecord,
                DataUsageOption,
                _CE_Creater,
                _SyncMapHandler
                );

            // Support Phase3, if any conventional trunking channel is in a zone, need add it to child list
            foreach (IRecord zoneItemR in TopRecord.GetChildNotNull<IRecSet>("ZoneItems").Children.OfType<IRecord>())
            {
                // ZP_PERSIT is the zone item's reference to a personality record.
                IRefField zp_Persis = zoneItemR.GetChildNotNull<IRefField>("ZP_PERSIT");
                // An item counts only if its reference resolves to a record (SelRecord is not
                // null) and that record's CP_PERSTYPE is DMR3 trunking. For example, a zone with
                // three items of which one points to a DMR3 trunking personality yields one child
                // UUID.
                if (zp_Persis.SelRecord != null && (zp_Persis.SelRecord.GetChild("CP_PERSTYPE") as IListField).Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
                {
                    Guid g;
                    // The Guid is parsed from the reference field's value rather than read from
                    // SelRecord, so a value that does not parse is skipped even if the reference
                    // resolves.
                    if (Guid.TryParse(zp_Persis.Value, out g))
                    {
                        syncData_Record.Add_SyncDataReferChildUuids(g);
                    }
                }
            }

            return syncData_Record;
        }
    }
}
