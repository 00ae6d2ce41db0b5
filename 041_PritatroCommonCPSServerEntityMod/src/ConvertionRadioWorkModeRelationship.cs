/*
 * Links one radio to a template and a configuration as a record with its own key, Uuid, and a flag
 * that can mark the link invalid.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable]
    public class ConvertionRadioWorkModeRelationship
    {
        /// <summary>
        /// New links start valid; IsInvalid must be set to true explicitly.
        /// </summary>
        public ConvertionRadioWorkModeRelationship()
        {
            IsInvalid = false;
        }
        [Key]
        [DataMember]
        public Guid Uuid { get; set; }
        [DataMember]
        public Guid RadioUuid { get; set; }
        [DataMember]
        public Guid TemplateUuid { get; set; }
        [DataMember]
        public Guid ConfigurationUuid { get; set; }
        [DataMember]
        public bool IsInvalid { get; set; }
    }   
}
