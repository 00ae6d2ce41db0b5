/*
 * Holds a Template to import as a batch job in the given container. The constructor sets the job
 * type to Import.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class ImportTemplateBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Template Template { get; set; }

        public ImportTemplateBatchJobParameter(Guid batchJobContainerUuid, Template template)
            : base(ProductFamily.None)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            Template = template;
            JobType = JobType.Import;
        }
    }
}
