/*
 * Holds one OTAR profile record for transfer. It pairs the profile's Guid, optional numeric id,
 * name and IndependentList flag with a radio serial number and optional template, configuration
 * and radio Guids, each next to its display name.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects
{
    /// <summary>
    /// IsReference = true makes the data-contract serializer keep object identity, so an instance
    /// reached twice in a graph is written once and referenced afterwards.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class APXOtarProfileDTO : CloneableObj
    {
        [DataMember]
        public Guid OtarProfileUuid { get; set; }

        [DataMember]
        public int? OtarId { get; set; }

        [DataMember]
        public string OtarProfileName { get; set; }

        [DataMember] 
        public bool? IndependentList { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public Guid? TemplateUuid { get; set; }

        [DataMember]
        public string TemplateName { get; set; }

        [DataMember]
        public Guid? ConfigurationUuid { get; set; }

        [DataMember]
        public string ConfigurationName { get; set; }

        [DataMember]
        public Guid? RadioUuid { get; set; }

        [DataMember]
        public string RadioAlias { get; set; }
    }
}
