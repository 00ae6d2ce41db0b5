using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels
{
    /// <summary>
    /// The sync data one record gives its configuration: field values per sync data type and the
    /// record's options, with the child records whose data is merged below it.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class SyncDataSourceOfRecord : IDisposable
    {
        [DataMember]
        public Guid Uuid { get; set; }

        [DataMember]
        public Dictionary<SyncDataTypes, List<SyncData_FieldItem>> BLLSyncData { get; set; }

        [DataMember]
        public bool IsSkipForBLLSyncData { get; set; }

        [DataMember]
        public List<Guid> SyncDataReferChildUuids { get; set; }

        [DataMember]
        public OptionsCollection HOptionData { get; set; }

        [DataMember]
        public bool IsSkipForHOption { get; set; }

        [DataMember]
        public List<Guid> HoptionReferChildUuids { get; set; }

        public void Dispose()
        {
            HOptionData?.Dispose();
            HOptionData = null;
            BLLSyncData = null;
        }
    }

    /// <summary>
    /// The data model version of a PAC's database and whether it is being upgraded.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DBUpgradeVersionInfo
    {
        [DataMember]
        public PACType pac { get; set; }

        [DataMember]
        public DataModelVersions.DataModelVersionInfo CurrentDataModelVersion { get; set; }
    }
}
