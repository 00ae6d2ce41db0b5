using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// A RefRecord is one of the key items in DB. Here we will use it only when we write the model tree to DB or XML.
    /// Because normally if the user is going to modify the content, RefRecordInSetModel will be used. RefRecord only
    /// make reference to a real RecordData. Usually it means if we want to add a new record to a set, we add a ref record
    /// rather a real record to an existing refset. 
    /// </summary>
    [Serializable]
    [DataContract]
    public class RefRecord : DBNode
    {        
        /// <summary>
        /// UUID to refer to a UUID which stands for the UUID of a real record.
        /// </summary>
        [DataMember]
        [XmlAttribute("UUID")]
        public string RefUUID { get; set;}

        /// <summary>
        /// Constructor
        /// </summary>
        public RefRecord() { }        
    }
}
