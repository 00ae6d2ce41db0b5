/*
 * Describes one option entry by tag, ID definition and product family, with a status and a
 * visibility flag, and maps it to compact XML attributes, data-contract members and JSON. Two
 * read-only flags derive editability and activity from the status, and disposal releases the held
 * ID definitions.
 */
namespace Pritatro.CommonCPS.Server.EntityModel
{
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
    using Newtonsoft.Json;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [Serializable]
    [DataContract]
    public class OptionDesItem : IDisposable
    {
        private bool disposedValue;
        
        
        /// <summary>
        /// Sets the defaults that the ShouldSerialize methods below leave out of the output, so
        /// both public constructors start with an active, visible option.
        /// </summary>
        private OptionDesItem()
        {
            Visible = true;
            OptionStatus = OptionStatusEnum.Active;    
        }

        public OptionDesItem(string OptionTag, OptionIDDefinition OptionID, ProductFamily productFamily)
            :this()
        {
            this.OptionTag = OptionTag;
            this.OptionID = OptionID;
            this.OptionProductFamily = productFamily;
        }

        /// <summary>
        /// An option whose product family is not known to the caller keeps the default family.
        /// </summary>
        public OptionDesItem(string OptionTag, OptionIDDefinition OptionID)
            :this()
        {
            this.OptionTag = OptionTag;
            this.OptionID = OptionID;
        }

        [XmlAttribute("t")]
        [DataMember]
        public string OptionTag { get; set; }

        [XmlElement("ID")]
        [DataMember]
        public OptionIDDefinition OptionID { get; set; }

        /// <summary>
        /// Json.NET writes this, but XML leaves it out, and without DataMember it is also absent
        /// from data-contract output.
        /// </summary>
        [XmlIgnore]
        [JsonProperty]
        public OptionIDDefinition ParentOptionID { get; set; }


        [XmlAttribute("s")]
        [DataMember]
        public OptionStatusEnum OptionStatus { get; set; }
        /// <summary>
        /// XmlSerializer and Json.NET call this by naming convention, so the s attribute is written
        /// only when the status differs from Active.
        /// </summary>
        public bool ShouldSerializeOptionStatus() { return OptionStatus != OptionStatusEnum.Active; }

        [XmlAttribute("v")]
        [DataMember]
        public bool Visible { get; set; }
        /// <summary>
        /// By the same convention, v is written only when the option is hidden.
        /// </summary>
        public bool ShouldSerializeVisible() { return Visible != true; }

        [XmlAttribute("f")]
        [DataMember]
        public ProductFamily OptionProductFamily { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public bool Editable
        {
            get
            {
                // Only Invisible blocks editing; every other status, Active included, counts as
                // editable.
                return (this.OptionStatus != OptionStatusEnum.Invisible);
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public bool IsActive
        {
            get
            {
                // Invisible counts as active here even though it is not editable, so an Invisible
                // option is active but locked, while any status other than these two is inactive
                // but editable.
                return (OptionStatus == OptionStatusEnum.Invisible || OptionStatus == OptionStatusEnum.Active);
            }
        }

        #region IDisposable support

        protected virtual void Dispose(bool disposing)
        {
            // The flag turns repeated Dispose calls into no-ops.
            if (!disposedValue)
            {
                // Only the explicit Dispose path touches the ID definitions; the finalizer passes
                // false and leaves them alone.
                if (disposing)
                {
                    OptionID?.Dispose();
                    ParentOptionID?.Dispose();
                }
                disposedValue = true;
            }
        }

        ~OptionDesItem()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
