/*
 * Serializable reset request that carries a password and an optional radio ID and CAI, each null
 * when not supplied.
 */
using System;
using System.Runtime.Serialization;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ResetRequest
    {
        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public int? RadioId { get; set; }

        [DataMember]
        public int? CAI { get; set; }
    }
}
