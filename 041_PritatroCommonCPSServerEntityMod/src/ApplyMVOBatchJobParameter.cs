/*
 * Holds the inputs for a batch job that applies MVO default values to one radio. The job is tagged
 * ApplyPritatroValidataOptions under ProductFamily.ALL.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Class of Batch Job Parameter for Apply MVO
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    public class ApplyMVOBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid RadioUuid { get; set; }

        /// <summary>
        /// Each pair couples a Radio with a Codeplug. Because KeyValuePair is a struct, an unset
        /// pair holds null for both.
        /// </summary>
        [DataMember]
        public KeyValuePair<Radio, Codeplug> DefaultValues { set; get; }

        [DataMember]
        public ValidateEntitySet ValidateEntitySets { get; set; }

        public ApplyMVOBatchJobParameter(
            Guid batchJobContainerUuid, Guid radioUuid, KeyValuePair<Radio, Codeplug> defaultValues, ValidateEntitySet validateSets)
            : base(ProductFamily.ALL)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            RadioUuid = radioUuid;
            ValidateEntitySets = validateSets;
            DefaultValues = defaultValues;
            JobType = JobType.ApplyPritatroValidataOptions;
        }
    }
}
