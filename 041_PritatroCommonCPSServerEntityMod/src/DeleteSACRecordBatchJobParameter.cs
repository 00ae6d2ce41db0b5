/*
 * Carries a SAC record summary for deletion under job type DELETE_SAC, the same type the IP
 * program system delete uses. The constructor sets no job description.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteSACRecordBatchJobParameter : BatchJobParameterBase
    {
        #region DataMemebers
        [DataMember]
        public SACRecordSummary SACRecord { get; set; }
        #endregion
        #region Constructor
        public DeleteSACRecordBatchJobParameter(Guid batchJobContainerUuid, SACRecordSummary sac)
        : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.SACRecord = sac;
            JobType = CommonDBConstants.JobType.DELETE_SAC;
        }
        #endregion
    }
}
