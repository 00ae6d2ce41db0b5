/*
 * Holds the three values for one MapOfConfigDBNodeUpdate row, and
 * MapOfConfigDBNodeUpdateDao.SaveNew inserts them.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [System.Serializable]
    public class MapOfConfigDBNodeUpdate
    {
        [DataMember]
        public Guid ConfigurationUuid { get; set; }

        [DataMember]
        public Guid DBNodeUpdateDataSourceUuid { get; set; }

        [DataMember]
        public long ConfigurationVersionStamp { get; set; }
    }
}
