/*
 * Carries an OTAR profile's name, its nullable IndependentList flag and a ReferenceCount,
 * serialized with object references kept.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class APXOtarProfileInfoDTO : CloneableObj
    {
        [DataMember]
        public string OtarProfileName { get; set; }
        [DataMember]
        public bool? IndependentList { get; set; }
        [DataMember]
        public int ReferenceCount { get; set; }
    }
}
