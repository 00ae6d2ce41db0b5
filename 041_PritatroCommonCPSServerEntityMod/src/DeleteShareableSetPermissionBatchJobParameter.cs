/*
 * Wraps one shareable-set permission as the payload of a DELETE_SETTINGS_PERMISSION batch job in
 * the ASTRO25 family. The constructor sets the container id, the permission and the type.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteShareableSetPermissionBatchJobParameter : BatchJobParameterBase
    {
        #region DataMembers
        [DataMember]
        public ShareableSetPermission Permission { get; set; }
        #endregion

        #region Constructors
        public DeleteShareableSetPermissionBatchJobParameter(Guid batchJobContainerUuid,
            ShareableSetPermission permission) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.Permission = permission;
            this.JobType = CommonDBConstants.JobType.DELETE_SETTINGS_PERMISSION;
        }
        #endregion

    }
}
