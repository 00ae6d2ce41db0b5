using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// A node of the configuration tree stored in the DB. A plain DBNode is a set (SRecSet) that
    /// holds records, refsets and fields; Record, RefSet, RefRecord and Field derive from it.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(Record))]
    [KnownType(typeof(RefSet))]
    [KnownType(typeof(RefRecord))]
    [KnownType(typeof(Field))]
    [KnownType(typeof(DBField))]
    [KnownType(typeof(DBRefField))]
    [XmlInclude(typeof(Record))]
    [XmlInclude(typeof(RefSet))]
    [XmlInclude(typeof(RefRecord))]
    [XmlInclude(typeof(Field))]
    [XmlInclude(typeof(DBField))]
    [XmlInclude(typeof(DBRefField))]
    public class DBNode : IDisposable
    {
        private bool disposedValue;

        public DBNode()
        {
            ChildNodesList = new List<DBNode>();
        }

        public DBNode(string name)
            : this()
        {
            Name = name;
        }

        /// <summary>
        /// The set, record type or field name of this node.
        /// </summary>
        [DataMember]
        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// The field type, or the set type of a set structure.
        /// </summary>
        [DataMember]
        [XmlAttribute("Type")]
        public string Type { get; set; }

        /// <summary>
        /// The NatureType name of a set (Virtual, RadioSpecific, GlobalRef, Lookup, ...).
        /// </summary>
        [DataMember]
        [XmlAttribute("Nature")]
        public string Nature { get; set; }

        [DataMember]
        [XmlAttribute("IsVisible")]
        public bool IsVisible { get; set; }

        [DataMember]
        [XmlAttribute("Shareable")]
        public bool Shareable { get; set; }

        /// <summary>
        /// The ProductFamily flags the node belongs to, as a number.
        /// </summary>
        [DataMember]
        [XmlAttribute("ProductFamily")]
        public int ProductFamily { get; set; }

        /// <summary>
        /// The codeplug version the node was made with.
        /// </summary>
        [DataMember]
        [XmlAttribute("OriginalVersion")]
        public string OriginalVersion { get; set; }

        /// <summary>
        /// How the set of a set structure relates to the sets around it.
        /// </summary>
        [DataMember]
        [XmlAttribute("RelationshipType")]
        public RelationShipType RelationshipType { get; set; }

        /// <summary>
        /// Child nodes in their stored order.
        /// </summary>
        [DataMember]
        public List<DBNode> ChildNodesList { get; set; }

        public void AddChild(DBNode child)
        {
            if (ChildNodesList == null)
            {
                ChildNodesList = new List<DBNode>();
            }
            ChildNodesList.Add(child);
        }

        /// <summary>
        /// A set has no visit of its own: its children are visited in list order.
        /// </summary>
        public virtual void Accept(IDBNodeVisitor visitor)
        {
            if (ChildNodesList == null)
            {
                return;
            }
            foreach (DBNode node in ChildNodesList)
            {
                node.Accept(visitor);
            }
        }

        /// <summary>
        /// The tree as compressed binary data contract, as Configuration stores it.
        /// </summary>
        public byte[] SerializeAndZip()
        {
            return ConfigurationDataModelUtils.SerializeAndZip<DBNode>(this);
        }

        /// <summary>
        /// Rebuilds a tree written by SerializeAndZip; null bytes give no tree.
        /// </summary>
        public static DBNode DeserializeFromZip(byte[] data)
        {
            return data == null ? null : ConfigurationDataModelUtils.DeserializeAndUnzip<DBNode>(data);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing && ChildNodesList != null)
                {
                    foreach (DBNode node in ChildNodesList)
                    {
                        node?.Dispose();
                    }
                    ChildNodesList.Clear();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
