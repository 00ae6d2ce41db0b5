/*
 * Data contract that pairs a reserved operation with a reserved type as an IEntity, serializable
 * by both data-contract and binary serializers.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ReservedEntity : IEntity
    {
        [DataMember]
        public ReservedOpertion ReservedOpertion { get; set; }
        [DataMember]
        public ReservedType ReservedType { get; set; }
    }
}
