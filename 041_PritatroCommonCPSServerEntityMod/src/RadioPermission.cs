/*
 * Pairs a radio serial number with an entity name and a permission. All three are free-text
 * strings with no enum or check.
 */
using System;

using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class RadioPermission : IEntity
    {
        [DataMember]
        public string Entity { get; set; }
        [DataMember]
        public string SerialNumber { get; set; }
        [DataMember]
        public string Permission { get; set; }
    }
}
