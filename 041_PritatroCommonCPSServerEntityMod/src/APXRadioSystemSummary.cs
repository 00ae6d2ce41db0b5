/*
 * Flattens data about one radio and one of its APX radio systems into a single serializable row.
 * Every property except ProductFamily names a source field and its entity through
 * SummaryFieldDefinition: Radio, Job, Template, Configuration, Codeplug, APXRadioSystem or
 * APXCodeplug. A property's name need not match its source field; JobUuid, TemplateName,
 * ConfigurationName and RadioUuid differ from theirs. For that reason, the attribute string, not
 * the property name, carries the source field name.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class APXRadioSystemSummary : IEntity
    {
        [DataMember]
        [SummaryFieldDefinition("SerialNumber", typeof(Radio))]
        public string SerialNumber { get; set; }

        [DataMember]
        [SummaryFieldDefinition("RadioStatus", typeof(Radio))]
        public Nullable<int> RadioStatus { get; set; }

        /// <summary>
        /// JobUuid pairs with the field LastJobUuid on Radio, not with a field called JobUuid.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("LastJobUuid", typeof(Radio))]
        public Nullable<Guid> JobUuid { get; set; }

        [DataMember]
        [SummaryFieldDefinition("JobStatus", typeof(Job))]
        public Nullable<JobStatus> JobStatus { get; set; }

        /// <summary>
        /// TemplateName here and ConfigurationName below both pair with a field named Name. Only
        /// the entity type, Template or Configuration, tells them apart.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("Name", typeof(Template))]
        public string TemplateName { get; set; }

        [DataMember]
        [SummaryFieldDefinition("Name", typeof(Configuration))]
        public string ConfigurationName { get; set; }

        [DataMember]
        [SummaryFieldDefinition("TemplateUuid", typeof(Codeplug))]
        public Nullable<Guid> TemplateUuid { get; set; }

        [DataMember]
        [SummaryFieldDefinition("ConfigurationUuid", typeof(Codeplug))]
        public Nullable<Guid> ConfigurationUuid { get; set; }

        [DataMember]
        [SummaryFieldDefinition("RadioAlias", typeof(Codeplug))]
        public string RadioAlias { get; set; }

        [DataMember]
        [SummaryFieldDefinition("CodeplugVersion", typeof(Codeplug))]
        public string CodeplugVersion { get; set; }

        [DataMember]
        [SummaryFieldDefinition("SystemType", typeof(APXRadioSystem))]
        public Nullable<AstroSystemType> SystemType { get; set; }

        [DataMember]
        [SummaryFieldDefinition("SystemSubType", typeof(APXRadioSystem))]
        public Nullable<AstroSystemSubType> SystemSubType { get; set; }

        [DataMember]
        [SummaryFieldDefinition("SystemName", typeof(APXRadioSystem))]
        public string SystemName { get; set; }

        [DataMember]
        [SummaryFieldDefinition("SystemId", typeof(APXRadioSystem))]
        public Nullable<int> SystemId { get; set; }

        [DataMember]
        [SummaryFieldDefinition("RadioId", typeof(APXRadioSystem))]
        public Nullable<int> RadioId { get; set; }

        [DataMember]
        [SummaryFieldDefinition("CnvGroupNumber", typeof(APXRadioSystem))]
        public Nullable<int> CnvGroupNumber { get; set; }

        /// <summary>
        /// RadioUuid pairs with Radio's Uuid field, while CodeplugUuid below comes from
        /// APXRadioSystem rather than from Codeplug.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("Uuid", typeof(Radio))]
        public Nullable<Guid> RadioUuid { get; set; }

        [DataMember]
        [SummaryFieldDefinition("CodeplugUuid", typeof(APXRadioSystem))]
        public Nullable<Guid> CodeplugUuid { get; set; }

        [DataMember]
        [SummaryFieldDefinition("BluetoothEnable", typeof(APXCodeplug))]
        public Nullable<bool> BluetoothEnable { get; set; }

        [DataMember]
        [SummaryFieldDefinition("LocationEnable", typeof(APXCodeplug))]
        public Nullable<bool> LocationEnable { get; set; }

        [DataMember]
        [SummaryFieldDefinition("P25LocationReporting", typeof(APXCodeplug))]
        public Nullable<bool> P25LocationReporting { get; set; }

        [DataMember]
        [SummaryFieldDefinition("GroupUuid", typeof(Radio))]
        public Nullable<Guid> GroupUuid { get; set; }

        /// <summary>
        /// ExpandedMDCIDRange is a plain bool copied in shape from APXRadioSystem, so it reads
        /// false rather than null when unset.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("ExpandedMDCIDRange", typeof(APXRadioSystem))]
        public bool ExpandedMDCIDRange { get; set; }

        /// <summary>
        /// ProductFamily alone carries no SummaryFieldDefinition, so no source pairing is declared
        /// for it.
        /// </summary>
        [DataMember]
        public Nullable<ProductFamily> ProductFamily { get; set; }

        /// <summary>
        /// WorkMode is not nullable, so a row where it was never assigned holds the enum's zero
        /// value rather than null.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("WorkMode", typeof(Radio))]
        public WorkMode WorkMode { get; set; }
    }
}
