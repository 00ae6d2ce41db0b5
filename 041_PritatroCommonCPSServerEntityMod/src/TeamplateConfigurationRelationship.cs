/*
 * Records which template and configuration version were linked. It holds the template Uuid with
 * its byte-array timestamp and the configuration Uuid with its version stamp, keyed by its own
 * Uuid and flagged by IsInvalid.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable]
    public class TeamplateConfigurationRelationship
    {
        /// <summary>
        /// New links start valid until IsInvalid is set to true.
        /// </summary>
        public TeamplateConfigurationRelationship()
        {
            IsInvalid = false;
        }
        [Key]
        [DataMember]
        public Guid Uuid { get; set; }
        [DataMember]
        public Guid TemplateUuid { get; set; }
        [DataMember]
        public Byte[] TemplateTimeStamp { get; set; }
        [DataMember]
        public Guid ConfigurationUuid { get; set; }
        [DataMember]
        public Int64 ConfigurationVersionStamp { get; set; }
        [DataMember]
        public bool IsInvalid { get; set; }
    }   
}
