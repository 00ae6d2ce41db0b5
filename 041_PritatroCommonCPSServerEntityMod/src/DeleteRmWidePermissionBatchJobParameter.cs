/*
 * Wraps one RmWidePermission as the payload of a DELETE_RMWIDE batch job in the ASTRO25 family.
 * The constructor sets the container id, the permission and the type, but no description.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteRmWidePermissionBatchJobParameter : BatchJobParameterBase
    {
        #region DataMembers
        [DataMember]
        public RmWidePermission Permission { get; set; }
        #endregion

        #region Constructors
        public DeleteRmWidePermissionBatchJobParameter(Guid batchJobContainerUuid,
            RmWidePermission permission) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.Permission = permission;
            this.JobType = CommonDBConstants.JobType.DELETE_RMWIDE;
        }
        #endregion
    }
}
