using System;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Defines a class used to track user permission for configurations.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class ConfigurationPermission : IEntity
    {
        /// <summary>
        /// Gets and sets role in which the permission is associated with.
        /// </summary>
        [DataMember]
        public string Role { get; set; }

        /// <summary>
        /// Gets and sets the configuration Uuid which the permission aligns.
        /// </summary>
        [DataMember]
        public Guid? ConfigurationUuid { get; set; }

        /// <summary>
        /// Gets and sets the permission level of a specific configuration.
        /// </summary>
        [DataMember]
        public string Permission { get; set; }

        /// <summary>
        /// Calculated property to indicate configuration name
        /// </summary>
        [NotMapped]
        [DataMember]
        public string ConfigurationName { get; set; }

        /// <summary>
        /// navigate to Configuration
        /// </summary>
        [DataMember]
        public virtual Configuration Configuration { get; set; }
    }
}
