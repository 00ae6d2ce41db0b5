/*
 * Carries one flat, serializable summary row that brings together values from radios,
 * configurations, codeplugs, radio systems, matrix codeplugs and jobs, so a caller gets them in
 * one object instead of walking several entities. Every property but ProductFamily carries a
 * SummaryFieldDefinition that pairs it with a field name and an entity type. DataContract with
 * IsReference keeps shared instances as references when serialized, so one instance reached twice
 * in a graph is written once. Serializable also lets non-contract serializers handle it.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable]
    public class PCRRadioSystemSummary : IEntity
    {
        [DataMember]
        [SummaryFieldDefinition("SerialNumber", typeof(Radio))]
        public string SerialNumber { get; set; }

        /// <summary>
        /// The property name differs from its paired field: ConfigurationName is paired with
        /// Configuration's "Name".
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("Name", typeof(Configuration))]
        public string ConfigurationName { get; set; }

        /// <summary>
        /// This is paired with the Codeplug entity, not with Configuration, even though the name
        /// points at configuration.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("ConfigurationUuid", typeof(Codeplug))]
        public Guid? ConfigurationUuid { get; set; }

        /// <summary>
        /// This is the only property in the class without a SummaryFieldDefinition, so it has no
        /// paired field name or entity type.
        /// </summary>
        [DataMember]
        public ProductFamily? ProductFamily { get; set; }

        [DataMember]
        [SummaryFieldDefinition("GroupUuid", typeof(Radio))]
        public Guid? GroupUuid { get; set; }

        /// <summary>
        /// RadioUuid is paired with Radio's plain "Uuid" field, so the name here and the paired
        /// field name differ.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("Uuid", typeof(Radio))]
        public Guid? RadioUuid { get; set; }

        [DataMember]
        [SummaryFieldDefinition("RadioAlias", typeof(Codeplug))]
        public string RadioAlias { get; set; }

        #region UI summary properties

        [DataMember]
        [SummaryFieldDefinition("DMR3SystemUUID", typeof(PCRRadioSystem))]
        public string DMR3SystemUUID { get; set; }

        [DataMember]
        [SummaryFieldDefinition("NetworkId", typeof(PCRRadioSystem))]
        public int? NetworkId { get; set; }

        [DataMember]
        [SummaryFieldDefinition("DMR3SystemAlias", typeof(PCRRadioSystem))]
        public string DMR3SystemAlias { get; set; }

        [DataMember]
        [SummaryFieldDefinition("ConvPersAlias", typeof(PCRRadioSystem))]
        public string ConvPersAlias { get; set; }

        [DataMember]
        [SummaryFieldDefinition("SiteId", typeof(PCRRadioSystem))]
        public int? SiteId { get; set; }

        [DataMember]
        [SummaryFieldDefinition("SiteAlias", typeof(PCRRadioSystem))]
        public string SiteAlias { get; set; }

        /// <summary>
        /// SUId is the only property paired with MatrixCodeplug, and its paired field name is
        /// "RadioId", not its own name.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("RadioId", typeof(MatrixCodeplug))]
        public int? SUId { get; set; }

        /// <summary>
        /// Key material travels as raw byte arrays in the contract, and null stands for no value.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("DMR3AuthenticationKey", typeof(PCRRadioSystem))]
        public byte[] DMR3AuthenticationKey { get; set; }

        [DataMember]
        [SummaryFieldDefinition("MasterKey", typeof(PCRRadioSystem))]
        public byte[] MasterKey { get; set; }

        [DataMember]
        [SummaryFieldDefinition("DMR3FNEType", typeof(PCRRadioSystem))]
        public int? DMR3FNEType { get; set; }

        [DataMember]
        [SummaryFieldDefinition("RepeaterId", typeof(PCRRadioSystem))]
        public int? RepeaterId { get; set; }
        
        [DataMember]
        [SummaryFieldDefinition("RedundancyGroupId", typeof(PCRRadioSystem))]
        public int? RedundancyGroupId { get; set; }

        [DataMember]
        [SummaryFieldDefinition("ControllerRedundancyGroupId", typeof(PCRRadioSystem))]
        public int? ControllerRedundancyGroupId { get; set; }

        [DataMember]
        [SummaryFieldDefinition("ControllerId", typeof(PCRRadioSystem))]
        public int? ControllerId { get; set; }

        [DataMember]
        [SummaryFieldDefinition("NetWorkModel", typeof(PCRRadioSystem))]
        public int? NetWorkModel { get; set; }

        /// <summary>
        /// Unlike ConfigurationUuid, which is paired with Codeplug, this codeplug id is paired with
        /// PCRRadioSystem.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("CodeplugUuid", typeof(PCRRadioSystem))]
        public Guid? CodeplugUuid { get; set; }

        /// <summary>
        /// JobStatus is paired with the Job entity; null means no status value was set.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("JobStatus", typeof(Job))]
        public JobStatus? JobStatus { get; set; }

        #endregion

    }
}
