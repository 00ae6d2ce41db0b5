/*
 * Carries one DMR3 system of a PCR codeplug and the site it sits at, as a reference-preserving
 * data contract entity with no behaviour. Every number is nullable, so an unset id travels as null
 * rather than zero.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// The DMR3 system (and site) a PCR codeplug is programmed for.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class PCRRadioSystem : IEntity
    {
        /// <summary>
        /// Links to the codeplug by uuid only; a null value leaves the system unlinked.
        /// </summary>
        [DataMember]
        public Guid? CodeplugUuid { get; set; }

        /// <summary>
        /// Held as a string, not a Guid, so this type checks no uuid format.
        /// </summary>
        [DataMember]
        public string DMR3SystemUUID { get; set; }

        [DataMember]
        public string DMR3SystemAlias { get; set; }

        [DataMember]
        public int? NetworkId { get; set; }

        [DataMember]
        public int? NetWorkModel { get; set; }

        [DataMember]
        public int? DMR3FNEType { get; set; }

        /// <summary>
        /// Opaque bytes: this type neither checks their length nor reads them.
        /// </summary>
        [DataMember]
        public byte[] DMR3AuthenticationKey { get; set; }

        /// <summary>
        /// The DMR3SiteUUID of the site record the system refers to.
        /// </summary>
        [DataMember]
        public string RefTrueRecordUUID_DMR3Site { get; set; }

        [DataMember]
        public int? SiteId { get; set; }

        [DataMember]
        public string SiteAlias { get; set; }

        [DataMember]
        public int? SUId { get; set; }

        [DataMember]
        public int? RepeaterId { get; set; }

        [DataMember]
        public int? RedundancyGroupId { get; set; }

        [DataMember]
        public int? ControllerRedundancyGroupId { get; set; }

        [DataMember]
        public int? ControllerId { get; set; }
    }
}
