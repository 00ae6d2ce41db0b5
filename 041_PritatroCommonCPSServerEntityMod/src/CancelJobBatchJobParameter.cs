/*
 * Parameter for a CANCEL_JOB batch operation. The constructor stores the target entity summary and
 * its validation set, and copies the summary's name into the job description. ClientInfo is not
 * touched by the constructor and stays null until the caller assigns it.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class CancelJobBatchJobParameter : BatchJobParameterBase
    {
        #region DataMemeber
        [DataMember]
        public EntitySummary EntitySummary { get; set; }
        [DataMember]
        public ClientInfo ClientInfo { get; set; }
        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// The constructor reads entitySummary.Name, so a null summary throws
        /// NullReferenceException. By then the container id and both sets have already been
        /// assigned.
        /// </summary>
        public CancelJobBatchJobParameter(Guid batchJobContainerUuid, EntitySummary entitySummary, ValidateEntitySet validateEntitySet)
                    : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.EntitySummary = entitySummary;
            this.ValidateEntitySet = validateEntitySet;
            JobDescription = entitySummary.Name;
            JobType = CommonDBConstants.JobType.CANCEL_JOB;
        }
        #endregion
    }
}
