/*
 * Packages a batch job that adds permission entries to one radio. It stores the container id,
 * radio id and permission list, sets JobType to AddRadioPermission and gives the base
 * ProductFamily.ALL, and it checks none of its arguments.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class AddRadioPermissionsBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid RadioId { get; set; }

        [DataMember]
        public List<RadioPermission> Permissions { get; set; }

        public AddRadioPermissionsBatchJobParameter(Guid batchJobContainerUuid, Guid radioId,
            List<RadioPermission> permissions) : base(ProductFamily.ALL)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            RadioId = radioId;
            Permissions = permissions;

            JobType = JobType.AddRadioPermission;
        }
    }
}
