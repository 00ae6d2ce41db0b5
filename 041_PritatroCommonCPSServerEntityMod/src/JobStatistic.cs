/*
 * Per-job record of timing and outcome: creation and finish times, start and finish times of the
 * DP and JP phases, status, type, Pac, job name and serial number. Unlike the entities, it does
 * not derive from IEntity; it is keyed by JobUuid through the Key attribute instead of by a Uuid.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    public class JobStatistic
    {
        [DataMember]
        [Key]
        public Guid JobUuid { get; set; }
        [DataMember]
        public DateTime? JobCreatedDate { get; set; }
        [DataMember]
        public DateTime? JobFinishedDate { get; set; }
        [DataMember]
        public DateTime? DPStartDate { get; set; }
        [DataMember]
        public DateTime? DPFinishedDate { get; set; }
        [DataMember]
        public DateTime? JPStartDate { get; set; }
        [DataMember]
        public DateTime? JPFinishedDate { get; set; }
        [DataMember]
        public JobStatus JobStatus { get; set; }
        [DataMember]
        public CruncherStatus CruncherStatus { get; set; }
        [DataMember]
        public JobType JobType { get; set; }
        [DataMember]
        public PacIdentifier Pac { get; set; }
        [DataMember]
        public string JobName { get; set; }
        [DataMember]
        public string SerialNumber { get; set; }
    }
}
