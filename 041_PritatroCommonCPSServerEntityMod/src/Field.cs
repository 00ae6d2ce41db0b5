using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Newtonsoft.Json;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// A field of record from DB. Corresponding to an XML node.
    /// </summary>
    [Serializable]
    [DataContract]

    public class Field : DBNode
    {
        private string _value;

        /// <summary>
        /// Get the element's value.
        /// </summary>
        [DataMember]
        [XmlAttribute("Value")]
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Interning makes repeated field values share one string instance; null is kept as
                // null because string.Intern throws on it.
                _value = value == null ? value : string.Intern(value);
            }
        }

        [DataMember]
        [XmlAttribute("UseMVODefault")]
        public bool UseMVODefault { get; set; }

        /// <summary>
        /// Whether this field is marked as "virtual" in the BL schema
        /// </summary>
        [DataMember]
        [XmlAttribute("IsVirtual")]
        public bool IsVirtual { get; set; }

        /// <summary>
        /// Whether this field is marked as "virtual" in the CPS layer.
        /// Can go higher priority than IsVirtual.
        /// </summary>
        [DataMember]
        public bool? CPSIsVirtual
        {
            get;
            set;
        }

        /// <summary>
        /// A wrapper for CPSIsVirtual, to ensure that it won't be receiving null value when deserializes.
        /// </summary>
        [IgnoreDataMember]
        [XmlAttribute("CPSIsVirtual")]
        [JsonIgnore]
        public bool CPSIsVirtualSerializable
        {
            // Reading this while CPSIsVirtual is null throws InvalidOperationException; the
            // Specified flag below keeps XmlSerializer from reading it then.
            get => this.CPSIsVirtual.Value;
            set => this.CPSIsVirtual = value;
        }

        [IgnoreDataMember]
        [JsonIgnore]
        public bool CPSIsVirtualSerializableSpecified
        {
            // XmlSerializer writes the CPSIsVirtual attribute only when this is true, and on
            // reading, a missing attribute leaves CPSIsVirtual null.
            get => this.CPSIsVirtual != null;
        }

        /// <summary>
        /// Destroy fields
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {                
                // Only the cached value is cleared here; the base dispose has already run.
                _value = null;
            }                         
        }      
    }

    /// <summary>
    /// A DBField is a field of record from DB which is described in schema and has a corresponding display element in PC CPS 
    /// Firedl XML DataSet. 
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(Field))]
    public class DBField : Field
    {        
        /// <summary>
        /// Constructor
        /// </summary>
        public DBField()
            : base()
        {
        }
    }

    /// <summary>
    /// Record field referring to another set
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(Field))]
    public class DBRefField : Field
    {        
        private string _ReferSetName;

        /// <summary>
        /// Get/Set the referred set name
        /// </summary>
        [DataMember]
        [XmlAttribute("ReferSetName")]
        public string ReferSetName
        {
            get
            {
                return _ReferSetName;
            }
            set
            {
                // Set names repeat across many fields, so interning keeps one shared copy; null
                // passes through untouched.
                _ReferSetName = value == null ? value : string.Intern(value);
            }
        }

        /// <summary>
        /// Get/Set whether this is a RefSet that can be shared between ConfigSets and BackUp it itself(as master set).
        /// </summary>
        [DataMember]
        [XmlAttribute("IsGlobalRefer")]
        public bool IsGlobalRefer { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public DBRefField() : base()
        {   
        }              
    }
}
