/*
 * Standalone password entity with a string Id, alias, comment and reference count. It holds its
 * value both as the unmapped Value and as ValueEncrypt.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable()]
    [DataContract(IsReference = true)]
    public class TELTERAPassword : IEntity
    {
        [DataMember]
        public string Id { get; set; }

        /// <summary>
        /// Excluded from mapping by NotMapped, yet still serialized through DataMember.
        /// </summary>
        [NotMapped]
        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string ValueEncrypt { get; set; }


        [DataMember]
        public string Alias { get; set; }

        [DataMember]
        public int? ReferenceCount { get; set; }

        [DataMember]
        public string Comment { get; set; }
    }
}
