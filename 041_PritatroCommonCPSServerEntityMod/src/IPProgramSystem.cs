/*
 * Serializable entities describing an IP program system: an abstract base with alias, host, port
 * and comment, and three concrete variants. DMR3 adds NetworkID, LE adds AuthenticationKey, and
 * Other adds nothing. The KnownType attributes let the data contract serializer send a concrete
 * variant where the base type is declared.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [KnownType(typeof(IPProgramSystemDMR3))]
    [KnownType(typeof(IPProgramSystemLE))]
    [KnownType(typeof(IPProgramSystemOther))]
    [DataContract(IsReference = true)]
    public abstract class IPProgramSystem : IEntity
    {
        [DataMember]
        public string Alias { get; set; }
        [DataMember]
        public string HostNameOrAddress { get; set; }
        [DataMember]
        public int? Port { get; set; }
        [DataMember]
        public string Comment { get; set; }
        /// <summary>
        /// NotMapped keeps it out of the Entity Framework schema, but DataMember still serializes
        /// it.
        /// </summary>
        [DataMember]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int? ReferenceCount { get; set; }
    }
    [Serializable]
    [DataContract(IsReference = true)]
    public class IPProgramSystemDMR3 : IPProgramSystem
    {
        [DataMember]
        public int? NetworkID { get; set; }
    }
    [Serializable]
    [DataContract(IsReference = true)]
    public class IPProgramSystemLE : IPProgramSystem
    {
        [DataMember]
        public string AuthenticationKey { get; set; }
    }
    [Serializable]
    [DataContract(IsReference = true)]
    public class IPProgramSystemOther : IPProgramSystem
    {
    }
}
