/*
 * Packages a batch job that applies a stored configuration to a radio. It holds the configuration
 * id, the radio details and the validation sets, sets JobType to ApplyConfiguration and gives the
 * base ProductFamily.ALL.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ApplyConfiguationBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid ConfigurationUuid { get; set; }

        [DataMember]
        public RadioInfoForApplyConfiguration RadioInfo { set; get; }

        [DataMember]
        public ValidateEntitySet ValidateSet { set; get; }
        
        [DataMember]
        public bool ReturnConfiguration { get; set; }
        
        [DataMember]
        public bool ReturnRadioBase { get; set; }
        
        /// <summary>
        /// Both return flags default to true, so callers that omit them get ReturnConfiguration and
        /// ReturnRadioBase set. Passing false clears either flag independently of the other.
        /// </summary>
        public ApplyConfiguationBatchJobParameter(
            Guid batchJobContainerUuid, Guid configurationUuid, RadioInfoForApplyConfiguration radioInfo, 
            ValidateEntitySet validateSet, bool returnConfiguration = true, bool returnRadioBase = true)
            : base(ProductFamily.ALL)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            ConfigurationUuid = configurationUuid;
            RadioInfo = radioInfo;
            ValidateSet = validateSet;
            JobType = JobType.ApplyConfiguration;
            ReturnConfiguration = returnConfiguration;
            ReturnRadioBase = returnRadioBase;
        }
    }
}
