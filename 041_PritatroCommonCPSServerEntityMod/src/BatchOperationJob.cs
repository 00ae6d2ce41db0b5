/*
 * A Job for batch operations that also carries a free-text JobDescription in its serialized form.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class BatchOperationJob : Job
    {
        [DataMember]
        public string JobDescription { get; set; }
    }
}
