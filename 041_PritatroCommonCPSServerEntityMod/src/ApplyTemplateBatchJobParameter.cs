/*
 * Packages a batch job that applies a template to a radio. It holds the template id, the radio
 * details and the validation sets, sets JobType to ApplyTemplate and gives the base
 * ProductFamily.ALL.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ApplyTemplateBatchJobParameter : BatchJobParameterBase
    {
        /// <summary>
        /// Assigns nothing beyond the family passed to the base.
        /// </summary>
        public ApplyTemplateBatchJobParameter() : base(ProductFamily.ALL)
        {
        }

        [DataMember]
        public Guid TemplateUuid { get; set; }

        [DataMember]
        public RadioInfoForApplyTemplate RadioInfo { set; get; }

        [DataMember]
        public ValidateEntitySet ValidateSet { set; get; }

        public ApplyTemplateBatchJobParameter(
            Guid batchJobContainerUuid, Guid templateUuid, RadioInfoForApplyTemplate radioInfo, string batchOpJobName, ValidateEntitySet validateSet)
            : base(ProductFamily.ALL)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            TemplateUuid = templateUuid;
            RadioInfo = radioInfo;
            // The batch operation name supplied by the caller becomes the job description.
            JobDescription = batchOpJobName;
            ValidateSet = validateSet;
            JobType = JobType.ApplyTemplate;
        }
    }
}
