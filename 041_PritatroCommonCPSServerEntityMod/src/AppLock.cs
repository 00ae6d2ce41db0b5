/*
 * Serializable data contract that pairs a job id and an entity id with an AppLockType value; it
 * holds only data and does no locking itself.
 */
using System;
using System.Runtime.Serialization;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class AppLock
    {
        [DataMember]
        public Guid JobId { get; set; }

        [DataMember]
        public Guid EntityId { get; set; }

        [DataMember]
        public AppLockType Lock { get; set; }
    }
}
