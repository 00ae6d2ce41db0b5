/*
 * Holds the inputs of a discard-codeplug-changes batch job: the container the job belongs to, the
 * target radio and the validation set. The constructor fixes JobType to DiscardCpChanges and
 * builds the base with ProductFamily.None.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class DiscardCPChangesBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid RadioUuid { get; set; }

        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }

        public DiscardCPChangesBatchJobParameter(Guid batchJobContainerUuid, Guid radioUuid, ValidateEntitySet validateEntitySet)
            : base(ProductFamily.None)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            RadioUuid = radioUuid;
            ValidateEntitySet = validateEntitySet;
            JobType = JobType.DiscardCpChanges;
        }
    }
}
