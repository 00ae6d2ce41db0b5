/*
 * Base data contract for executor job messages: a job Guid plus a byte-array timestamp, with
 * KnownType entries so the serializer can rebuild three derived types.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(JPWriteJobUpdateRequest))]
    [KnownType(typeof(JPReadJobUpdateRequest))]
    [KnownType(typeof(JPJobSummary))]
    [Serializable]
    public class ExecutorJobBase
    {
        [DataMember]
        public Guid JobUuid { get; set; }
        [DataMember]
        public byte[] TimeStamp { get; set; }
    }
}
