/*
 * Packages a batch job that adds permission entries to one configuration. The constructor records
 * the container id, the configuration id and the permission list, and fixes JobType to
 * AddConfigurationPermission under ProductFamily.ALL.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class AddConfigurationPermissionsBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid ConfigurationId { get; set; }

        [DataMember]
        public List<ConfigurationPermission> Permissions { get; set; }

        public AddConfigurationPermissionsBatchJobParameter(Guid batchJobContainerUuid, Guid configurationId,
            List<ConfigurationPermission> permissions) : base(ProductFamily.ALL)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            ConfigurationId = configurationId;
            // The list reference is stored as passed, with no copy and no null check in this
            // constructor.
            Permissions = permissions;

            JobType = JobType.AddConfigurationPermission;
        }
    }
}
