/*
 * Has the same shape as the cancel-job parameter but marks the job as MANUALLY_COMPLETE_JOB. The
 * constructor stores the entity summary and the validation set, and copies the summary's name into
 * the job description.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class CompleteJobBatchJobParameter : BatchJobParameterBase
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
        /// Reading entitySummary.Name throws NullReferenceException when the summary is null.
        /// ClientInfo is never assigned here and stays null.
        /// </summary>
        public CompleteJobBatchJobParameter(Guid batchJobContainerUuid, EntitySummary entitySummary, ValidateEntitySet validateEntitySet)
            : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.EntitySummary = entitySummary;
            this.ValidateEntitySet = validateEntitySet;
            JobDescription = entitySummary.Name;
            JobType = CommonDBConstants.JobType.MANUALLY_COMPLETE_JOB;
        }
        #endregion
    }
}
