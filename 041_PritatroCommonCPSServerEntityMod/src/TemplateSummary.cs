using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Summary of a template (an entity: Uuid, Timestamp) as the server lists it and the desktop's
    /// template models wrap it. ProductFamily is stored as its number.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(MatrixTemplateSummary))]
    public class TemplateSummary : IEntity
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ModelNumber { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public string FirmwareVersion { get; set; }

        [DataMember]
        public string BBFBundleVersion { get; set; }

        [DataMember]
        public string CodeplugVersion { get; set; }

        [DataMember]
        public int RadioReferencedCount { get; set; }

        [DataMember]
        public DateTime? ModifiedDate { get; set; }

        [DataMember]
        public int VATotalCount { get; set; }

        [DataMember]
        public Guid FileUuid { get; set; }

        [DataMember]
        public int? ProductFamily { get; set; }
    }
}
