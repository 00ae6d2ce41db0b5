/*
 * Job container for batch operations that adds the client's identifier, held as a string rather
 * than a Guid.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class BatchOperationJobContainer : JobContainer
    {
        [DataMember]
        public string ClientUuid { get; set; }
    }
}
