using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// Builds the sync data of one top record of a record set.
    /// </summary>
    public interface IRecordSyncHandler
    {
        SyncData_Record GenerateSyncDataFromBLRecord(IRecord TopRecord, DataUsage DataUsageOption, ICE_Creater _CE_Creater, ISyncMapHandler _SyncMapHandler);
    }
}
