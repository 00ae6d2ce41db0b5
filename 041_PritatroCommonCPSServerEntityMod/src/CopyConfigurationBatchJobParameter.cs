/*
 * Parameter for a COPY_SETTINGS batch job with two constructors. One carries the copy arguments
 * and the other carries only a job description; both fix the job type and the container id.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class CopyConfigurationBatchJobParameter : BatchJobParameterBase
    {
        #region DataMemebers
        [DataMember]
        public CopyConfigurationArg Arg { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves JobDescription at whatever value the newly created job holds; only the container
        /// id, the type and Arg are set.
        /// </summary>
        public CopyConfigurationBatchJobParameter(Guid batchJobContainerUuid, CopyConfigurationArg arg) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.JobType = CommonDBConstants.JobType.COPY_SETTINGS;
            this.Arg = arg;
        }

        /// <summary>
        /// Leaves Arg null. The parameter named JobDescription hides the property, which is why the
        /// left side needs this.JobDescription.
        /// </summary>
        public CopyConfigurationBatchJobParameter(Guid batchJobContainerUuid,string JobDescription) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.JobDescription = JobDescription;
            this.JobType = CommonDBConstants.JobType.COPY_SETTINGS;
        }
        #endregion
    }
}
