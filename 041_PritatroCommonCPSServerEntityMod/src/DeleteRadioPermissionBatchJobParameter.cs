/*
 * Wraps one radio permission as the payload of a DELETE_RADIO_PERMISSION batch job in the ASTRO25
 * family. No job description is set.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteRadioPermissionBatchJobParameter : BatchJobParameterBase
    {
        #region DataMembers
        [DataMember]
        public RadioPermission Permission { get; set; }
        #endregion

        #region Constructors
        public DeleteRadioPermissionBatchJobParameter(Guid batchJobContainerUuid,  
            RadioPermission permission) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.Permission = permission;
            this.JobType = CommonDBConstants.JobType.DELETE_RADIO_PERMISSION;
        }
        #endregion

    }
}
