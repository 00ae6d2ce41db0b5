/*
 * Describes a read/write job container: its Guid, name, type, optional schedule window and
 * creation date, container status, and total, finished and failed job-detail counts. It also holds
 * a connection method, Matrix2 switchover and ARS options, product family, read option and
 * keep-user-changes flag.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;


namespace Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects
{
    public class ReadWriteJobContainerDTO
    {
        public Guid JobId { get; set; }

        public string JobName { get; set; }

        public JobType JobType { get; set; }

        public DateTime? ScheduleStartDate { get; set; }

        public DateTime? ScheduleEndDate { get; set; }

        public DateTime? CreatedDate { get; set; }

        public JobContainerStatus JobStatus { get; set; }

        /// <summary>
        /// The three counts are independent nullable values; nothing here makes finished plus
        /// failed stay at or below JobDetailCount.
        /// </summary>
        public int? JobDetailCount { get; set; }

        public int? FinishedJobDetailCount { get; set; }

        public int? FailedJobDetailCount { get; set; }

        public bool IsMigrationJob { get; set; }

        public PacIdentifier PacIdentifier { get; set; }

        public int ConnectionMethod { get; set; }

        public int? Matrix2SwitchoverDelayTimer { get; set; }

        public bool? Matrix2ARSSuppression { get; set; }

        public ProductFamily? RadioProductFamily { get; set; }

        public int? ReadRadioOption { get; set; }

        public bool IsKeepUserChanges { get; set; }
        
    }
}
