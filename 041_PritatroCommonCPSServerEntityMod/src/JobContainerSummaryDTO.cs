using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Client-side summary of a job container, sent by the server in job container events and
    /// lists: the container's values (named as on JobContainer) that the desktop's job views
    /// show, and whether it holds read/write jobs.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class JobContainerSummaryDTO
    {
        [DataMember]
        public Guid Uuid { get; set; }

        [DataMember]
        public string JobName { get; set; }

        [DataMember]
        public JobType JobType { get; set; }

        [DataMember]
        public JobContainerStatus JobContainerStatus { get; set; }

        [DataMember]
        public DateTime? CreateDate { get; set; }

        [DataMember]
        public DateTime? ScheduleStartDate { get; set; }

        [DataMember]
        public DateTime? ScheduleEndDate { get; set; }

        [DataMember]
        public int? JobsCount { get; set; }

        [DataMember]
        public int? FinishedJobsCount { get; set; }

        [DataMember]
        public int? FailedJobsCount { get; set; }

        [DataMember]
        public bool ForReadWrite { get; set; }
    }
}
