/*
 * Packages a batch job that adds permission entries to one shareable set. It holds the container
 * id, set id and permission list, uses the job type AddShareableSetPermission and gives the base
 * ProductFamily.ALL.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class AddShareableSetPermissionsBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid SetId { get; set; }

        [DataMember]
        public List<ShareableSetPermission> Permissions { get; set; }

        public AddShareableSetPermissionsBatchJobParameter(Guid batchJobContainerUuid, Guid setId,
            List<ShareableSetPermission> permissions)
            : base(ProductFamily.ALL)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            SetId = setId;
            Permissions = permissions;

            JobType = JobType.AddShareableSetPermission;
        }   
    }
}
