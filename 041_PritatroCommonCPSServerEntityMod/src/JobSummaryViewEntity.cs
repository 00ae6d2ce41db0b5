/*
 * A data-contract view of a job that carries its identity, type, dates, status, messages,
 * parameters and work mode across a service boundary. Every property except Name has a
 * SummaryFieldDefinition that ties it by nameof to a member of Job, so renaming a Job member
 * breaks the build here rather than at run time. The KnownType attributes let the serializer
 * accept ReadWriteJobViewSummary and BatchOpJobViewSummary instances wherever this type is
 * declared. IsReference makes a shared instance serialize once and be referenced after that.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Entity class to hold the Job summary
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ReadWriteJobViewSummary))]
    [KnownType(typeof(BatchOpJobViewSummary))]
    [Serializable]
    public class JobSummaryViewEntity : IEntity
    {
        [DataMember]
        [SummaryFieldDefinition(nameof(Job.JobContainerUuid), typeof(Job))]
        public Guid JobContainerUuid { get; set; }

        /// <summary>
        /// Name is the only member with no SummaryFieldDefinition, so it is not tied to any Job
        /// member.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        [SummaryFieldDefinition(nameof(Job.JobType), typeof(Job))]
        public JobType JobType { get; set; }

        /// <summary>
        /// Both dates are nullable, so a job can be sent with either date missing.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition(nameof(Job.ExecutedDate), typeof(Job))]
        public DateTime? ExecutedDate { get; set; }

        [DataMember]
        [SummaryFieldDefinition(nameof(Job.CreatedDate), typeof(Job))]
        public DateTime? CreatedDate { get; set; }

        [DataMember]
        [SummaryFieldDefinition(nameof(Job.JobStatus), typeof(Job))]
        public JobStatus JobStatus { get; set; }

        [DataMember]
        [SummaryFieldDefinition(nameof(Job.CruncherStatus), typeof(Job))]
        public CruncherStatus CruncherStatus { get; set; }

        /// <summary>
        /// Nullable, so a missing error code stays distinct from a code of zero.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition(nameof(Job.ErrorCode), typeof(Job))]
        public int? ErrorCode { get; set; }

        [DataMember]
        [SummaryFieldDefinition(nameof(Job.WarningMessage), typeof(Job))]
        public string WarningMessage { get; set; }

        [DataMember]
        [SummaryFieldDefinition(nameof(Job.ErrorMessage), typeof(Job))]
        public string ErrorMessage { get; set; }

        [DataMember]
        [SummaryFieldDefinition(nameof(Job.Parameters), typeof(Job))]
        public string Parameters { get; set; }

        [DataMember]
        [SummaryFieldDefinition(nameof(Job.Pac), typeof(Job))]
        public PacIdentifier Pac { get; set; }

        [DataMember]
        [SummaryFieldDefinition(nameof(Job.WorkMode), typeof(Job))]
        public WorkMode WorkMode { get; set; }

        [DataMember]
        [SummaryFieldDefinition(nameof(Job.IsMigrationJob), typeof(Job))]
        public bool IsMigrationJob { get; set; }

        [DataMember]
        [SummaryFieldDefinition(nameof(Job.InformationMessage), typeof(Job))]
        public string InformationMessage { get; set; }
    }
}
