/*
 * Adds radio, template, configuration and codeplug values to JobSummaryViewEntity as flat strings.
 * Each property carries a SummaryFieldDefinition giving a source property name and an entity type.
 * The property's own name need not match: TemplateName and ConfigurationName both name "Name", on
 * Template and on Configuration.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ReadWriteJobViewSummary : JobSummaryViewEntity
    {
        [DataMember, SummaryFieldDefinition("ModelNumber", typeof(Radio))] public string ModelNumber { get; set; }
        [DataMember, SummaryFieldDefinition("ProductIdentifier", typeof(TELTERARadio))] public string ProductIdentifier { get; set; }
        [DataMember, SummaryFieldDefinition("DeviceID", typeof(Radio))] public string DeviceID { get; set; }
        [DataMember, SummaryFieldDefinition("SerialNumber", typeof(Radio))] public string SerialNumber { get; set; }
        [DataMember, SummaryFieldDefinition("Name", typeof(Template))] public string TemplateName { get; set; }
        [DataMember, SummaryFieldDefinition("Name", typeof(Configuration))] public string ConfigurationName { get; set; }
        [DataMember, SummaryFieldDefinition("RadioAlias", typeof(Codeplug))] public string RadioAlias { get; set; }
    }
}
