/*
 * Entity for a single job belonging to a JobContainer, holding its status, timing, error and
 * warning text, parameters and classification. BatchOperationJob and ReadWriteJob are registered
 * as known types, so they serialize where Job is declared.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(BatchOperationJob))]
    [KnownType(typeof(ReadWriteJob))]
    public class Job : IEntity
    {
        /// <summary>
        /// Sets IsMigrationJob to false, which is already the default for bool.
        /// </summary>
        public Job()
        {
            IsMigrationJob = false;
        }
        /// <summary>
        /// Uuid of the owning container; it is nullable, so a job may have none.
        /// </summary>
        [DataMember]
        public Guid? JobContainerUuid { get; set; }

        [DataMember]
        public DateTime? CreatedDate { get; set; }

        [DataMember]
        public DateTime? ExecutedDate { get; set; }

        [DataMember]
        public JobStatus JobStatus { get; set; }
        [DataMember]
        public CruncherStatus CruncherStatus { get; set; }
        [DataMember]
        public int? ErrorCode { get; set; }

        [DataMember]
        public string WarningMessage { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public string Parameters { get; set; }

        /// <summary>
        /// Virtual so Entity Framework proxies can override it. IEntity.SetEntityValues skips it
        /// and IsIdentical ignores it, because its type is an entity.
        /// </summary>
        [DataMember]
        public virtual JobContainer JobContainer { get; set; }

        [DataMember]
        public string RRPLogicalID { get; set; }
        [DataMember]
        public JobType JobType { get; set; }
        [DataMember]
        public JobSubType JobSubType { get; set; }
        [DataMember]
        public PacIdentifier Pac { get; set; }
        [DataMember]
        public ProductFamily ProductFamily { get; set; }
        [DataMember]
        public WorkMode WorkMode { get; set; }
        [DataMember]
        public bool IsMigrationJob { get; set; }
        [DataMember]
        public string InformationMessage { get; set; }
        [DataMember]
        public int? ChangeIndicator { get; set; }
    }
}
