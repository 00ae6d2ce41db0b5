/*
 * A flat record of identifiers, radio descriptors, job type and status codes, dates and error
 * text, with no nested objects. Values that may be absent, such as dates, JobType and ErrorCode,
 * are nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract]
    [Serializable]
    public class FlatJob
    {
        //JobDetailUuid
        public Guid Uuid { get; set; }

        //JobUuid
        public Guid JobContainerUuid { get; set; }

        //Radio.SerialNumber
        public string SerialNumber { get; set; }

        //Radio.ModelNumber
        public string ModelNumber { get; set; }

        //Radio's protoUUIDs TemplateName
        public string TemplateName { get; set; }

        //Radio's ConfigurationName
        public string ConfigurationName { get; set; }

        //Radio.RadioAlias
        public string RadioAlias { get; set; }

        //Job.JobName
        public string JobName { get; set; }

        //Job's JobType
        public int? JobType { get; set; }

        /// <summary>
        /// Like the other dates, this is nullable, so an unset bound is null instead of
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? ScheduleStartDate { get; set; }

        public DateTime? ScheduleEndDate { get ; set; }

        //Job.CreatedDate
        public DateTime? CreatedDate { get; set; }

        //JobDetail.ExecuteDate
        public DateTime? ExecutedDate { get; set; }

        /// <summary>
        /// Unlike ErrorCode and JobType, both status codes are non-nullable ints and read 0 when
        /// never set.
        /// </summary>
        public int JobContainerStatus { get; set; }

        //JobDetail.Status
        public int JobStatus { get; set; }

        //Jobs count
        public int JobsCount { get; set; }

        //JobDetail.ErrorCode
        public int? ErrorCode { get; set; }

        /// <summary>
        /// ErrorMessage and Reason are free text kept beside the numeric ErrorCode, and either may
        /// be null.
        /// </summary>
        public string ErrorMessage { get; set; }

        public string Reason { get; set; }
    }
}
