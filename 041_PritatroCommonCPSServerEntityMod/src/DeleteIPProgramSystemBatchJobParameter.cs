/*
 * Carries an IP program system to delete in a batch job. Its job type is DELETE_SAC, the same type
 * DeleteSACRecordBatchJobParameter sets, so the job type alone does not tell these two payloads
 * apart.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteIPProgramSystemBatchJobParameter : BatchJobParameterBase
    {
        #region DataMemebers
        [DataMember]
        public IPProgramSystem System { get; set; }
        #endregion

        #region Constructor
        public DeleteIPProgramSystemBatchJobParameter(Guid batchJobContainerUuid, IPProgramSystem sys)
            : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.System = sys;
            JobType = CommonDBConstants.JobType.DELETE_SAC;
        }
        #endregion

    }
}
