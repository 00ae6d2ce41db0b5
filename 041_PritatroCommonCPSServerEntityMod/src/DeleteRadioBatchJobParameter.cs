/*
 * Identifies a radio by its uuid for a DELETE_RADIO batch job, together with the validation set to
 * check. The constructor sets the container id, the uuid, the set and the type, but not a
 * description.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteRadioBatchJobParameter : BatchJobParameterBase
    {
        #region DataMemebers
        [DataMember]
        public Guid RadioUuid { get; set; }
        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }
        #endregion

        #region Constructor
        public DeleteRadioBatchJobParameter(Guid batchJobContainerUuid, Guid radioUuid, ValidateEntitySet validateSet)
        : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.RadioUuid = radioUuid;
            this.ValidateEntitySet = validateSet;
            JobType = CommonDBConstants.JobType.DELETE_RADIO;
        }
        #endregion
    }
}
