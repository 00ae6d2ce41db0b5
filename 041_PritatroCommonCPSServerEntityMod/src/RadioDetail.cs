/*
 * Describes one radio for output with every value as a string: its identity, versions, status,
 * last-job summary, flash codes, group and link. The radio's job containers are nested under Jobs.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract]
    [Serializable]
    public class RadioDetail
    {
        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public string ModelNumber { get; set; }

        [DataMember]
        public string RadioAlias { get; set; }

        [DataMember]
        public string TemplateName { get; set; }

        [DataMember]
        public string ConfigurationName { get; set; }

        [DataMember]
        public string CodeplugVersion { get; set; }

        [DataMember]
        public string FirmwareVersion { get; set; }

        [DataMember]
        public string RadioStatus { get; set; }

        [DataMember]
        public string LastJobName { get; set; }

        /// <summary>
        /// JobStatus and JobType appear on the wire as LastJobStatus and LastJobType, next to
        /// LastJobName, while the property names in code stay shorter.
        /// </summary>
        [DataMember(Name = "LastJobStatus")]
        public string JobStatus { get; set; }

        [DataMember(Name = "LastJobType")]
        public string JobType { get; set; }

        /// <summary>
        /// EmitDefaultValue false leaves this member out when ProductFamily is null, and IsRequired
        /// false lets a message without it deserialize. Every other member is written even when
        /// null.
        /// </summary>
        [DataMember(Name = "ProductFamily", IsRequired = false, EmitDefaultValue = false)]
        public string ProductFamily { get; set; }

        [DataMember]
        public string ChangeIndicator { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public string LastProgrammedDate { get; set; }

        [DataMember]
        public string PACIdentifier { get; set; }

        [DataMember]
        public string AstroPruchasedFlashCode { get; set; }

        [DataMember]
        public string AstroEnabledFlashCode { get; set; }

        [DataMember]
        public string RadioId { get; set; }

        [DataMember]
        public string Link { get; set; }

        /// <summary>
        /// No constructor creates this wrapper, so it stays null until assigned.
        /// </summary>
        [DataMember(Name = "Jobs")]
        public JobContainerResources JobContainerResources { get; set; }
    }
}
