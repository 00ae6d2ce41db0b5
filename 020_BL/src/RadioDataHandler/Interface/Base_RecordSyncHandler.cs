using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// Builds the sync data of one top record from its record set's sync map: each map item that
    /// shares a flag with the data usage asked for is converted by the converter it names and
    /// stored under its entity type. A PAC's handlers add their own items to the result.
    /// </summary>
    public class Base_RecordSyncHandler : IRecordSyncHandler
    {
        protected MapOfOneTypeOfRecset ThisMapOfRecSet;

        public Base_RecordSyncHandler(MapOfOneTypeOfRecset thisMapOfRecSet)
        {
            ThisMapOfRecSet = thisMapOfRecSet;
        }

        public virtual SyncData_Record GenerateSyncDataFromBLRecord(IRecord TopRecord, DataUsage DataUsageOption, ICE_Creater _CE_Creater, ISyncMapHandler _SyncMapHandler)
        {
            SyncData_Record result = new SyncData_Record
            {
                BLRecSetName = ThisMapOfRecSet.BLRecSetName,
                BLRecordUuid = TopRecord.UUID,
                // Set before any item is added: only an entry record may hold several types.
                IsEntryForSyncData = ThisMapOfRecSet.IsEntryForSyncData
            };

            bool first = true;
            foreach (MapOfSyncItem item in ThisMapOfRecSet.ItemsList)
            {
                if ((DataUsageOption & item.DataUsage) == 0)
                    continue;

                object emValue = _CE_Creater.CreateFieldValueConverter(item)
                    .ConvertFromBL2EM(SyncDataUtility.GetChildren(TopRecord, item));
                SyncData_FieldItem fieldItem = new SyncData_FieldItem(item.PropertyInfoName, emValue);
                if ((item.DataUsage & DataUsage.NotAboutConfiguration) != 0)
                {
                    fieldItem.NotAboutConfiguration = true;
                }

                if (first)
                {
                    result.TargetEntityType = item.EmType;
                    first = false;
                }
                result.AddFieldItem(item.EmType, fieldItem);
            }

            return result;
        }
    }
}
