/*
 * Wraps one configuration permission as the payload of a DELETE_ABSTRACT_PERMISSION batch job in
 * the ASTRO25 family. The constructor sets the container id, the permission and the type, but not
 * a job description.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteConfigurationPermissionBatchJobParameter : BatchJobParameterBase
    {
        #region DataMembers
        [DataMember]
        public ConfigurationPermission Permission { get; set; }
        #endregion

        #region Constructors
        public DeleteConfigurationPermissionBatchJobParameter(Guid batchJobContainerUuid,
            ConfigurationPermission permission) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.Permission = permission;
            this.JobType = CommonDBConstants.JobType.DELETE_ABSTRACT_PERMISSION;
        }
        #endregion

    }
}
