/*
 * Read-only display view over a raw OpJob. Every property reads straight through to the job given
 * to the constructor, so later changes to that object appear on the next read. Those changes raise
 * no notification.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class MigrationJob : UIModelBase
    {
        /// <summary>
        /// Held by reference and never replaced; all getters read from it.
        /// </summary>
        private readonly OpJob jobRawData;

        public MigrationJob(OpJob job)
        {
            jobRawData = job;
        }

        public override Guid? ID
        {
            get { return jobRawData.ID; }
        }

        public string Name
        {
            get
            {
                return jobRawData.Name;
            }
        }

        public JobType JobType
        {
            get
            {
                return jobRawData.JobType.Value;
            }
        }

        public Guid? JobContainerUuid
        {
            get
            {
                return this.jobRawData.JobContainerSummaryUUID;
            }
        }

        public bool IsJobPerformed
        {
            get
            {
                // True only for UIJobStatus.Performed; every other status gives false.
                return this.jobRawData.UIJobStatus == UIJobStatus.Performed;
            }
        }

        public string UIStatusDisplay
        {
            get
            {
                // Converts the status to its string form, which for an enum value is its member
                // name.
                return Convert.ToString(jobRawData.UIJobStatus);
            }
        }

        public string ErrorCode
        {
            get
            {
                return jobRawData.ErrorCode;
            }
        }

        public string Reason
        {
            get
            {
                return jobRawData.Reason;
            }
        }
    }
}
