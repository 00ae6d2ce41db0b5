/*
 * Describes a job container for output. Every value, including dates and counts, is already
 * rendered as a string, and its job details are nested under the wire name JobDetails.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract]
    [Serializable]
    public class JobContainerDetail
    {
        /// <summary>
        /// Direct callers get a non-null JobDetailResources from this constructor.
        /// DataContractSerializer skips constructors when it deserializes, so a message without
        /// JobDetails leaves the property null.
        /// </summary>
        public JobContainerDetail()
        {
            this.JobDetailResources = new JobDetailResources();
        }

        [DataMember]
        public string JobId { get; set; }

        [DataMember]
        public string JobName { get; set; }

        [DataMember]
        public string JobType { get; set; }

        [DataMember]
        public string JobStatus { get; set; }

        [DataMember]
        public string ScheduleStartDate { get; set; }

        [DataMember]
        public string ScheduleEndDate { get; set; }

        [DataMember]
        public string CreatedDate { get; set; }

        [DataMember]
        public string JobDetailCount { get; set; }

        [DataMember]
        public string FinishedJobDetailCount { get; set; }

        [DataMember]
        public string FailedJobDetailCount { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember(Name = "JobDetails")]
        public JobDetailResources JobDetailResources { get; set; }
    }
}
