using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels
{
    /// <summary>
    /// The sync data of a whole configuration, merged from its records: values per sync data
    /// type and option id to value, with the version stamps they were made at.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class SyncDataSourceOfConfiguration : IDisposable
    {
        [DataMember]
        public Dictionary<SyncDataTypes, object> BLLSyncData { get; set; }

        [DataMember]
        public Dictionary<int, int> OptionList { get; set; }

        [DataMember]
        public Int64 HOptionVersionStamp { get; set; }

        [DataMember]
        public Int64 SyncDataVersionStamp { get; set; }

        public void Dispose()
        {
            BLLSyncData = null;
            OptionList = null;
        }
    }
}
