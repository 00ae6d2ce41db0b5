/*
 * A task record attached to a ReadWriteJob, with an integer type and order and its parameters kept
 * as one string. The job is reached either by the nullable JobUuid or by the virtual Job
 * navigation.
 */
using System;
using System.Runtime.Serialization;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class Task : IEntity
    {
        [DataMember]
        public int TaskType { get; set; }

        [DataMember]
        public int TaskOrder { get; set; }

        [DataMember]
        public Guid? JobUuid { get; set; }

        [DataMember]
        public string Parameters { get; set; }

        [DataMember]
        public virtual ReadWriteJob Job { get; set; }
    }
}
