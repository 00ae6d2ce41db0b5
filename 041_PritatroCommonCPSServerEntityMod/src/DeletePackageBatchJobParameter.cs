/*
 * Parameter for a DELETE_PACKAGE batch job. It stores the package summary and the validation set,
 * here under the property name ValidateSet, and copies the summary's name into the job
 * description.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeletePackageBatchJobParameter : BatchJobParameterBase
    {
        #region DataMemebers
        [DataMember]
        public EntitySummary EntitySummary { get; set; }
        [DataMember]
        public ValidateEntitySet ValidateSet { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// A null entitySummary throws NullReferenceException on the Name read, after the other
        /// fields have been assigned.
        /// </summary>
        public DeletePackageBatchJobParameter(Guid batchJobContainerUuid, EntitySummary entitySummary, ValidateEntitySet validateSet)
        : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.EntitySummary = entitySummary;
            this.ValidateSet = validateSet;
            JobDescription = entitySummary.Name;
            JobType = CommonDBConstants.JobType.DELETE_PACKAGE;
        }
        #endregion
    }
}
