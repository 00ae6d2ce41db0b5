using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels
{
    /// <summary>
    /// Sync data of one record as carried by an edit save (BLEditSaveDataArg.SyncRecords); the
    /// save marks it when the record's option data must be synced again.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class SyncDataSourceRecordDataCarrier : SyncDataSourceOfRecord
    {
        [DataMember]
        public bool IsNeedSyncHOptionData { get; set; }

        [DataMember]
        public bool IsNeedSyncBLLData { get; set; }

        [DataMember]
        public RecordModifier recordModifier { get; set; }
    }
}
