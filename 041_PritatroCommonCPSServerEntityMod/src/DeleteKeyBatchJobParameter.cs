/*
 * Holds a matrix key for a DELETE_KEY batch job. The constructor stores the container id and the
 * key in the ASTRO25 family and sets no job description.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteKeyBatchJobParameter : BatchJobParameterBase
    {
        #region DataMemebers
        [DataMember]
        public MatrixKey MatrixKey { get; set; }
        #endregion

        #region Constructor
        public DeleteKeyBatchJobParameter(Guid batchJobContainerUuid, MatrixKey key) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.MatrixKey = key;
            JobType = CommonDBConstants.JobType.DELETE_KEY;
        }
        #endregion
    }
}
