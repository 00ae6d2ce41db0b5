using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// A record from DB. Corresponding to a table
    /// </summary>
    [Serializable]
    [DataContract]
    public class Record : DBNode, IRecordSummary
    {           
        /// <summary>
        /// Accept visitor
        /// </summary>
        /// <param name="visitor"></param>
        public override void Accept(IDBNodeVisitor visitor)
        {
            // The begin and end calls bracket the child visits, so a visitor can track nesting;
            // children are visited in list order.
            visitor.VisitRecord_Begin(this);
            foreach (DBNode rnode in ChildNodesList)
            {
                rnode.Accept(visitor);
            }
            visitor.VisitRecord_End(this);
        }

        /// <summary>
        /// Get/set record UUID
        /// </summary>
        [DataMember]
        [XmlAttribute("UUID")]
        public string UUID { get; set; }

        /// <summary>
        /// Get the name of the set in which the current record belongs.
        /// Format: "[SystemName]Server:[setname]".<br/>
        /// For example: "TrboServer:DigitalChannelMCB".
        /// </summary>
        [DataMember]
        [XmlAttribute("SetName")]
        [CreateBLField(true)]
        public string SetName { get; set; }

        /// <summary>
        /// Last modified date.
        /// </summary>
        [DataMember]
        [XmlAttribute("LastModifiedDate")]
        [CreateBLField(true)]
        public DateTime LastModifiedDate { get; set; }
        
        /// <summary>
        /// Get the timestamp bytes
        /// </summary>
        [DataMember]
        [XmlAttribute("Timestamp")]
        public byte[] Timestamp { get; set; }

        /// <summary>
        /// Get/set the comments of current record.
        /// </summary>
        [DataMember]
        [XmlAttribute("Comments")]
        [CreateBLField(true)]
        public string Comments { get; set; }
                
        /// <summary>
        /// Get/set record index in a refset
        /// </summary>
        [XmlIgnore]
        public int Index { get; set; }
               
        /// <summary>
        /// Record Extention
        /// </summary>
        [DataMember]
        public RSExtentions Extention { get; set; }
                
        /// <summary>
        /// Default constructor
        /// </summary>
        public Record() : base() { }

        /// <summary>
        /// Hashcode.
        /// Record hash code should only depend on the unique identity, i.e. its UUID.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // With no UUID the hash falls back to the base object hash, so two unsaved records
            // only match when they are the same instance.
            if (string.IsNullOrEmpty(this.UUID))
            {
                return base.GetHashCode();
            }
            else
            {
                return this.UUID.GetHashCode();
            }
        }

        /// <summary>
        /// Compare
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Any IRecordSummary can match, not only a Record, so the other object's GetHashCode
            // must follow the same UUID rule.
            if (!(obj is IRecordSummary))
            {
                return false;
            }

            IRecordSummary record = obj as IRecordSummary;
            Record other = obj as Record;

            // Equality is decided by hash code and SetName, and for another Record also by UUID.
            return record != null && record.GetHashCode() == this.GetHashCode() &&
                   record.SetName == this.SetName &&
                   (other == null || other.UUID == this.UUID);
        }

        /// <summary>
        /// Get Child DBNode With the same name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DBNode GetChild(string name)
        {
            DBNode child = null;
            
            if (ChildNodesList != null)
            {
                foreach (DBNode node in ChildNodesList)
                {
                    // Returns the first child with a matching name; later duplicates are never
                    // reached, and null comes back when nothing matches.
                    if (node.Name == name)
                    {
                        child = node;
                        break;
                    }
                }
            }

            return child;
        }

        /// <summary>
        /// Is the topset record
        /// </summary>
        [DataMember]
        public bool IsTopSet { get; set; }

        /// <summary>
        /// Dispose and release resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The base is disposed before the extension, so the base dispose must not depend on
            // Extention.
            base.Dispose(disposing);
            if (disposing)
            {
                if (Extention != null)
                {
                    Extention.Dispose();
                }
            }
        }
    }
}
