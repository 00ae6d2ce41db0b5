using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Queues the move of a data mining query into another query group (none for the top).
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class MoveQuerysBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid? QueryGroupUuidTo { get; set; }

        [DataMember]
        public Guid QueryUuid { get; set; }

        [DataMember]
        public ValidateEntitySet EntitySet { get; set; }

        public MoveQuerysBatchJobParameter(Guid batchJobContainerUuid)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
        }
    }
}

namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel.BatchOperationJobParameter
{
    /// <summary>
    /// Queues the delete of a data mining query.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteQueryBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid queryId { get; set; }

        [DataMember]
        public ValidateEntitySet EntitySet { get; set; }

        public DeleteQueryBatchJobParameter(Guid batchJobContainerUuid)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
        }
    }
}
