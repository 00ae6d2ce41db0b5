/*
 * Entity holding a summary projection of a JobContainer, without its list of jobs. Each property
 * carries a SummaryFieldDefinition naming the JobContainer property it corresponds to. The names
 * match, except that ItemsCount pairs with JobsCount. Uuid and Timestamp come from IEntity.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class JobContainerSummary : IEntity
    {
        /// <summary>
        /// The first attribute argument is the JobContainer property name written as a string, so
        /// it does not follow a rename of that property.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("JobName", typeof(JobContainer))]
        public string JobName { get; set; }

        [DataMember]
        [SummaryFieldDefinition("ScheduleStartDate", typeof(JobContainer))]
        public DateTime? ScheduleStartDate { get; set; }
        [DataMember]
        [SummaryFieldDefinition("ScheduleEndDate", typeof(JobContainer))]
        public DateTime? ScheduleEndDate { get; set; }

        [DataMember]
        [SummaryFieldDefinition("JobType", typeof(JobContainer))]
        public JobType JobType { get; set; }

        /// <summary>
        /// Non-nullable here, although JobContainer.CreateDate is a DateTime?.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("CreateDate", typeof(JobContainer))]
        public DateTime CreateDate { get; set; }

        [DataMember]
        [SummaryFieldDefinition("JobContainerStatus", typeof(JobContainer))]
        public JobContainerStatus JobContainerStatus { get; set; }

        /// <summary>
        /// Named ItemsCount here but tied to JobContainer.JobsCount through the attribute.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("JobsCount", typeof(JobContainer))]
        public int? ItemsCount { get; set; }

        [DataMember]
        [SummaryFieldDefinition("FinishedJobsCount", typeof(JobContainer))]
        public int? FinishedJobsCount { get; set; }

        [DataMember]
        [SummaryFieldDefinition("FailedJobsCount", typeof(JobContainer))]
        public int? FailedJobsCount { get; set; }
        [DataMember]
        [SummaryFieldDefinition("Pac", typeof(JobContainer))]
        public PacIdentifier Pac { get; set; }
        [DataMember]
        [SummaryFieldDefinition("WorkMode", typeof(JobContainer))]
        public WorkMode WorkMode { get; set; }
        [DataMember]
        [SummaryFieldDefinition("IsMigrationJob", typeof(JobContainer))]
        public bool IsMigrationJob { get; set; }
    }
}
