/*
 * Summarises a stored configuration for listing and transfer: identity, timestamp, name, an
 * options byte blob, dates, radio count, comment and values recorded from the original radio.
 * KnownType lets the APX and PCR subtypes travel where this base type is declared, and IsReference
 * makes the serializer write a shared instance once and refer back to it.
 */
#region using

using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

#endregion

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(APXConfigurationViewSummary))]
    [KnownType(typeof(PCRConfigurationViewSummary))]
    public class ConfigurationViewSummary
       : CloneableObj
    {
        [DataMember]
        public Guid Uuid { get; set; }

        /// <summary>
        /// An opaque byte array that is passed through as is and is not read here.
        /// </summary>
        [DataMember]
        public byte[] Timestamp { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public byte[] ConfigurationOptionsList { get; set; }

        [DataMember]
        public DateTime? CreatedDate { get; set; }

        [DataMember]
        public DateTime? ModifiedDate { get; set; }

        [DataMember]
        public Guid? DBNodeUuid { get; set; }

        [DataMember]
        public int RadioCount { get; set; }

        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// Nullable, so a summary without a stamp serializes as null rather than zero.
        /// </summary>
        [DataMember]
        public long? VersionStamp { get; set; }

        [DataMember]
        public int? ProductLine { get; set; }

        [DataMember]
        public bool Reserved { get; set; }

        [DataMember]
        public string Original_RadioSN { get; set; }

        /// <summary>
        /// The data contract member name comes from this property name as spelled, so renaming it
        /// changes the serialized name unless DataMember's Name is set.
        /// </summary>
        [DataMember]
        public string OrginalCPVersion { get; set; }

        [DataMember]
        public string Original_FirmwareVersion { get; set; }

        [DataMember]
        public string Original_OptionsWithPCI { get; set; }

    }
}
