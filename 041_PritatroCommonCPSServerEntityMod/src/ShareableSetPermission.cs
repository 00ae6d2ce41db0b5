/*
 * Grants a role a permission string on a shareable set identified by the nullable SetUuid.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ShareableSetPermission : IEntity
    {
        [DataMember]
        public string Role { get; set; }

        [DataMember]
        public Guid? SetUuid { get; set; }

        [DataMember]
        public string Permission { get; set; }

        /// <summary>
        /// SetName and SetCategory are NotMapped: they travel in the data contract but are not
        /// database columns, and they hold only what the code building the instance puts in them.
        /// </summary>
        [NotMapped]
        [DataMember]
        public string SetName { get; set; }

        [NotMapped]
        [DataMember]
        public string SetCategory { get; set; }
    }
}
