/*
 * Holds the inputs of a move-device batch job: the radio to move, the destination group and the
 * validation set. JobType.MoveDevice is set on construction.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class MoveDevicesBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid? GroupUuidFrom { get; set; }

        [DataMember]
        public Guid? GroupUuidTo { get; set; }

        [DataMember]
        public Guid RadioUuid { get; set; }

        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }

        public MoveDevicesBatchJobParameter(Guid batchJobContainerUuid, Guid? groupUuidTo, Guid radioUuid, ValidateEntitySet entitySet)
            : base(ProductFamily.None)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            // The destination group is nullable and is stored as passed, so a null destination
            // reaches the job unchanged.
            GroupUuidTo = groupUuidTo;
            RadioUuid = radioUuid;
            ValidateEntitySet = entitySet;
            JobType = JobType.MoveDevice;
        }
    }
}
