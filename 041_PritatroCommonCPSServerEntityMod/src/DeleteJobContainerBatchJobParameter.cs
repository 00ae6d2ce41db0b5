/*
 * Parameter for a batch job that deletes a job container, along with the validation set to check.
 * The constructor sets the job type to DeleteJobContainer and sets no description.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteJobContainerBatchJobParameter : BatchJobParameterBase
    {
        #region DataMemebers
        /// <summary>
        /// Identifies the container to delete. This is separate from BatchJobContainerUuid, which
        /// names the container that holds this delete job.
        /// </summary>
        [DataMember]
        public Guid DeletingJobContainerUuid { get; set; }
        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }
        #endregion
        #region Constructor
        public DeleteJobContainerBatchJobParameter(Guid batchJobContainerUuid,
            Guid deletingJobContainerUuid, ValidateEntitySet validateEntitySet)
        : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.DeletingJobContainerUuid = deletingJobContainerUuid;
            this.ValidateEntitySet = validateEntitySet;
            JobType = CommonDBConstants.JobType.DeleteJobContainer;
        }
        #endregion
    }
}
