/*
 * Describes one job detail for output using only string values: the radio it concerns, the job
 * type, the dates, status, error code, reason and a link.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract]
    [Serializable]
    public class JobDetail
    {
        /// <summary>
        /// JobDetailId and JobId are separate keys. JobId carries the same kind of value that
        /// JobContainerDetail exposes as its JobId.
        /// </summary>
        [DataMember]
        public string JobDetailId { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public string ModelNumber { get; set; }

        [DataMember]
        public string TemplateName { get; set; }

        [DataMember]
        public string ConfigurationName { get; set; }

        [DataMember]
        public string RadioAlias { get; set; }

        [DataMember]
        public string JobType { get; set; }

        [DataMember]
        public string CreatedDate { get; set; }

        [DataMember]
        public string ExecutedDate { get; set; }

        [DataMember]
        public string JobStatus { get; set; }

        /// <summary>
        /// This is a string here, while FlatJob holds the same name as a nullable int, so this
        /// value is formatted text rather than a number.
        /// </summary>
        [DataMember]
        public string ErrorCode { get; set; }

        [DataMember]
        public string Reason { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public string JobId { get; set; }
    }
}
