using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// A refset from DB. Corresponding to a table.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RefSet : DBNode
    {        
        /// <summary>
        /// Accept visitor
        /// </summary>
        /// <param name="visitor"></param>
        public override void Accept(IDBNodeVisitor visitor)
        {
            // Children are visited between the begin and end calls in list order, the same way
            // Record visits its own.
            visitor.VisitRefSet_Begin(this);
            foreach (DBNode rnode in ChildNodesList)
            {                
                rnode.Accept(visitor);
            }
            visitor.VisitRefSet_End(this);
        }

        /// <summary>
        /// Get/Set if it is force load set
        /// </summary>
        [DataMember]
        [XmlAttribute("IsForceLoadSet")]
        public bool IsForceLoadSet { get; set; }

        /// <summary>
        /// Check whether serialize IsGlobalRefSet
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeIsGlobalRefSet()
        {
            // XmlSerializer looks for a ShouldSerialize method by member name, so this one applies
            // only to a member named IsGlobalRefSet.
            return IsForceLoadSet;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RefSet() { }

    }
}
