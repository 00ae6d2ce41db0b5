/*
 * Entity recording changes to the three job counters of the JobContainer identified by
 * JobContainerUuid, stored as int increments.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class RWJobContainerChangeHistory : IEntity
    {
        /// <summary>
        /// Sets all three increments to zero, the same as the int defaults.
        /// </summary>
        public RWJobContainerChangeHistory()
        {
            JobsCountIncreasement = 0;
            FinishedJobsCountIncreasement = 0;
            FailedJobsCountIncreasement = 0;
        }
        [DataMember]
        public Guid JobContainerUuid { get; set; }

        [DataMember]
        public int JobsCountIncreasement { get; set; }

        [DataMember]
        public int FinishedJobsCountIncreasement { get; set; }

        [DataMember]
        public int FailedJobsCountIncreasement { get; set; }
    }
}
