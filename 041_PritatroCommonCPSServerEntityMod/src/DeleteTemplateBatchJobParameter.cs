/*
 * Identifies a template by its uuid for a DELETE_TEMPLATE batch job, together with the validation
 * set to check. The constructor sets the container id, the uuid, the set and the type, but no job
 * description.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteTemplateBatchJobParameter : BatchJobParameterBase
    {
        #region DataMemebers
        [DataMember]
        public Guid TemplateUuid { get; set; }
        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }
        #endregion

        #region Constructor
        public DeleteTemplateBatchJobParameter(Guid batchJobContainerUuid, Guid templateUuid, ValidateEntitySet validateSet)
        : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.TemplateUuid = templateUuid;
            this.ValidateEntitySet = validateSet;
            JobType = CommonDBConstants.JobType.DELETE_TEMPLATE;
        }
        #endregion
    }
}
