/*
 * Carries one job's state: its Guid and optional container Guid, creation and execution dates, job
 * and cruncher status, an optional error code with warning, error and information messages, a
 * Parameters string, an RRP logical id, job type, PAC, work mode and migration flag.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects
{
    public class JobDTO
    {
        public Guid JobId { get; set; }

        public Guid? JobContainerUuid { get; set; }

        public DateTime? CreatedDate { get; set; }

        public DateTime? ExecutedDate { get; set; }

        public JobStatus JobStatus { get; set; }

        public CruncherStatus CruncherStatus { get; set; }

        /// <summary>
        /// ErrorCode is nullable, so null is distinct from a code of 0.
        /// </summary>
        public int? ErrorCode { get; set; }

        public string WarningMessage { get; set; }

        public string ErrorMessage { get; set; }

        public string Parameters { get; set; }

        public string RRPLogicalID { get; set; }

        public JobType JobType { get; set; }

        public PacIdentifier Pac { get; set; }

        public WorkMode WorkMode { get; set; }

        public bool IsMigrationJob { get; set; }

        public string InformationMessage { get; set; }
    }
}
