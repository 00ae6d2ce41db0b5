/*
 * Data contract of three strings linking an entity, a resource and a permission name; it
 * implements IEntity and has no behaviour of its own.
 */
using System;
using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class RmWidePermission : IEntity
    {
        [DataMember]
        public string Entity { get; set; }

        [DataMember]
        public string Resource { get; set; }

        [DataMember]
        public string Permission { get; set; }
    }
}
