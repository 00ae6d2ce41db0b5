/*
 * Flattens one APX data profile and its surroundings into a single row for listing. A row draws on
 * fields of the profile, its APXCodeplug, the Radio, the Template, the Configuration and the Job.
 * Each SummaryFieldDefinition pairs a property with a source member name and a source type. The
 * property name often differs from its source: AirInterfaceIP comes from
 * APXDataProfile.AirInterfaceAddress, and JobUuid comes from Radio.LastJobUuid. DataProfileType
 * and ProductFamily carry no such attribute, so neither names a source field.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public partial class APXDataProfileSummary : IEntity
    {
        [DataMember]
        [SummaryFieldDefinition("SerialNumber", typeof(Radio))]
        public string SerialNumber { get; set; }

        [DataMember]
        [SummaryFieldDefinition("RadioStatus", typeof(Radio))]
        public Nullable<int> RadioStatus { get; set; }

        [DataMember]
        [SummaryFieldDefinition("TemplateUuid", typeof(Codeplug))]
        public Nullable<Guid> TemplateUuid { get; set; }

        /// <summary>
        /// Three properties read a member called Name, from Template, Configuration and
        /// APXDataProfile, and only the type argument tells them apart.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("Name", typeof(Template))]
        public string TemplateName { get; set; }

        [DataMember]
        [SummaryFieldDefinition("ConfigurationUuid", typeof(Codeplug))]
        public Nullable<Guid> ConfigurationUuid { get; set; }

        [DataMember]
        [SummaryFieldDefinition("Name", typeof(Configuration))]
        public string ConfigurationName { get; set; }

        [DataMember]
        [SummaryFieldDefinition("RadioAlias", typeof(Codeplug))]
        public string RadioAlias { get; set; }

        [DataMember]
        [SummaryFieldDefinition("SystemType", typeof(APXDataProfile))]
        public Nullable<int> SystemType { get; set; }

        [DataMember]
        [SummaryFieldDefinition("Name", typeof(APXDataProfile))]
        public string ProfileName { get; set; }

        /// <summary>
        /// AutoGenerateIPs is APXDataProfile.InheritFlag under a different name.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("InheritFlag", typeof(APXDataProfile))]
        public Nullable<bool> AutoGenerateIPs { get; set; }

        [DataMember]
        [SummaryFieldDefinition("SubscriberIP", typeof(APXDataProfile))]
        public string SubscriberIP { get; set; }

        [DataMember]
        [SummaryFieldDefinition("PeerIP", typeof(APXDataProfile))]
        public string PeerIP { get; set; }

        [DataMember]
        [SummaryFieldDefinition("AstroBluetoothDunSubscriberIp", typeof(APXDataProfile))]
        public string BluetoothDUNSubscriberIP { get; set; }

        [DataMember]
        [SummaryFieldDefinition("AstroBluetoothDunPeerIp", typeof(APXDataProfile))]
        public string BluetoothDUNPeerIP { get; set; }

        [DataMember]
        [SummaryFieldDefinition("AirInterfaceAddress", typeof(APXDataProfile))]
        public string AirInterfaceIP { get; set; }

        [DataMember]
        [SummaryFieldDefinition("LastJobUuid", typeof(Radio))]
        public Nullable<Guid> JobUuid { get; set; }

        /// <summary>
        /// JobStatus comes from Job while JobUuid comes from Radio.LastJobUuid, so together they
        /// describe the job that the radio's LastJobUuid names.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("JobStatus", typeof(Job))]
        public JobStatus? JobStatus { get; set; }

        [DataMember]
        [SummaryFieldDefinition("Uuid", typeof(Radio))]
        public Nullable<Guid> RadioUuid { get; set; }
            
        /// <summary>
        /// This value is taken from the profile rather than from the codeplug.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("CodeplugUuid", typeof(APXDataProfile))]
        public Nullable<Guid> CodeplugUuid { get; set; }

        [DataMember]
        [SummaryFieldDefinition("NatEnable", typeof(APXDataProfile))]
        public Nullable<bool> NatEnable { get; set; }

        [DataMember]
        [SummaryFieldDefinition("PacketDataMode", typeof(APXDataProfile))]
        public Nullable<int> PacketDataMode { get; set; }

        /// <summary>
        /// BluetoothEnable, LocationEnable and P25LocationReporting are codeplug-wide values from
        /// APXCodeplug, so every profile row of one codeplug shows the same ones.
        /// </summary>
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
        [SummaryFieldDefinition("LocationServerIPAddress", typeof(APXDataProfile))]
        public string LocationServerIPAddress { get; set; }

        [DataMember]
        [SummaryFieldDefinition("DirectLocationRegistration", typeof(APXDataProfile))]
        public Nullable<bool> DirectLocationRegistration { get; set; }

        [DataMember]
        [SummaryFieldDefinition("BluetoothDunPeerIpAssignmentType", typeof(APXDataProfile))]
        public Nullable<int> BluetoothDunPeerIpAssignmentType { get; set; }

        [DataMember]
        [SummaryFieldDefinition("AutomaticRegistrationServerAddress", typeof(APXDataProfile))]
        public string AutomaticRegistrationServerAddress { get; set; }

        [DataMember]
        [SummaryFieldDefinition("ArsMode", typeof(APXDataProfile))]
        public Nullable<int> ArsMode { get; set; }

        /// <summary>
        /// Profile-level and codeplug-level addresses sit side by side. SubscriberIP reads
        /// APXDataProfile.SubscriberIP while DataWideSubscriberIP reads APXCodeplug.SubscriberIP,
        /// and the same split holds for PeerIP and the Bluetooth DUN addresses.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("SubscriberIP", typeof(APXCodeplug))]
        public string DataWideSubscriberIP { get; set; }

        [DataMember]
        [SummaryFieldDefinition("PeerIP", typeof(APXCodeplug))]
        public string DataWidePeerIP { get; set; }

        /// <summary>
        /// This property has no SummaryFieldDefinition, so no source field is named for it.
        /// </summary>
        [DataMember]
        public string DataProfileType { get; set; }

        [DataMember]
        [SummaryFieldDefinition("BluetoothDUNSubscriberIP", typeof(APXCodeplug))]
        public string DataWideBTDUNSubscriberIP { get; set; }

        [DataMember]
        [SummaryFieldDefinition("BluetoothDUNPeerIP", typeof(APXCodeplug))]
        public string DataWideBTDUNPeerIP { get; set; }

        [DataMember]
        [SummaryFieldDefinition("GroupUuid", typeof(Radio))]
        public Nullable<Guid> GroupUuid { get; set; }

        [DataMember]
        public Nullable<ProductFamily> ProductFamily { get; set; }

        /// <summary>
        /// Unlike ProductFamily, this is a non-nullable enum, so a row always carries a WorkMode,
        /// which is the enum's default when nothing is set.
        /// </summary>
        [DataMember]
        [SummaryFieldDefinition("WorkMode", typeof(Radio))]
        public WorkMode WorkMode { get; set; }

        [DataMember]
        [SummaryFieldDefinition("BluetoothPANNetworkBaseAddress", typeof(APXCodeplug))]
        public string BluetoothPANNetworkBaseAddress { get; set; }
    }
}
