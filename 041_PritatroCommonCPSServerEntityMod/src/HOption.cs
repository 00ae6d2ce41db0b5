using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Option Object
    /// </summary>
    [DataContract]
    [XmlInclude(typeof(PCRHOption))]
    [KnownType(typeof(PCRHOption))]
    [System.Serializable()]
    public class HOption
    {
        /// <summary>
        /// Gets or sets option tag.
        /// </summary>
        [XmlAttribute("tg")]
        [DataMember]
        public string OptionTag { get; set; }

        /// <summary>
        /// Gets or sets option id.
        /// </summary>
        [XmlAttribute("id")]
        [DataMember]
        public string OptionID { get; set; }
    }

    /// <summary>
    /// PCR HOption type
    /// </summary>
    [DataContract]
    [System.Serializable()]
    public class PCRHOption : HOption
    {
        /// <summary>
        /// Initializes a new instance of the PCRHOption class.
        /// </summary>
        public PCRHOption()
        {
            // New options are paid by default; Visible is left at its default of false.
            this.IsFree = false;
        }

        /// <summary>
        /// Is a free option
        /// </summary>
        [XmlAttribute("f")]
        [DataMember]
        public bool IsFree { get; set; }

        /// <summary>
        /// Is visible option
        /// </summary>
        [XmlAttribute("v")]
        [DataMember]
        public bool Visible { get; set; }

        /// <summary>
        /// Dependent parent option id
        /// </summary>
        [XmlAttribute("p")]
        [DataMember]
        public string ParentOptionID { get; set; }
    }
}
