/*
 * Entity that groups jobs into a named, schedulable batch with its status and its counts of total,
 * finished and failed jobs. BatchOperationJobContainer and ReadWriteJobContainer are registered as
 * known types for serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(BatchOperationJobContainer))]
    [KnownType(typeof(ReadWriteJobContainer))]
    public class JobContainer : IEntity
    {
        public JobContainer()
        {
            // Starting with an empty list lets callers add jobs to a new container without a null
            // check.
            Jobs = new List<Job>();
            IsMigrationJob = false;
        }
        [DataMember]
        public string JobName { get; set; }
        [DataMember]
        public DateTime? ScheduleStartDate { get; set; }
        [DataMember]
        public DateTime? ScheduleEndDate { get; set; }
        [DataMember]
        public JobType JobType { get; set; }

        [DataMember]
        public DateTime? CreateDate { get; set; }

        [DataMember]
        public JobContainerStatus JobContainerStatus { get; set; }

        [DataMember]
        public int? JobsCount { get; set; }

        [DataMember]
        public int? FinishedJobsCount { get; set; }

        [DataMember]
        public int? FailedJobsCount { get; set; }
        /// <summary>
        /// Navigation to the container's jobs. SetEntityValues does not copy it and IsIdentical
        /// does not compare it, while SafeClone shares the same list.
        /// </summary>
        [DataMember]
        public virtual List<Job> Jobs { get; set; }
        [DataMember]
        public PacIdentifier Pac { get; set; }
        [DataMember]
        public WorkMode WorkMode { get; set; }
        [DataMember]
        public bool IsMigrationJob { get; set; }
    }
}
