/*
 * Holds a snapshot of node properties, one NodeBackupItem per string key, and lets callers test
 * and fetch entries by a node's FullName. Both classes are data contracts with IsReference set, so
 * objects shared between them are written once and stay shared when serialized.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.Core.Service
{
    [DataContract(IsReference = true)]
    public class DocumentBackUpResult : IEnumerable<NodeBackupItem>
    {
        [DataMember]
        private readonly IDictionary<string, NodeBackupItem> backUpItemCollections = new Dictionary<string, NodeBackupItem>();

        /// <summary>
        /// Dictionary.Add throws on a repeated key. Pass the node's FullName, since ContainsKey and
        /// GetNodeBackUpItem look entries up by it.
        /// </summary>
        public void AddBackUpItem(string key, NodeBackupItem item)
        {
            this.backUpItemCollections.Add(key, item);
        }

        public void Clear()
        {
            this.backUpItemCollections.Clear();
        }

        public bool ContainsKey(INode node)
        {
            // Returns false when the collection is null or empty.
            if (this.backUpItemCollections == null || !this.backUpItemCollections.Any())
            {
                return false;
            }

            if (this.backUpItemCollections.Keys.Contains(node.FullName))
            {
                return true;
            }

            return false;
        }

        public NodeBackupItem GetNodeBackUpItem(INode node)
        {
            // Throws KeyNotFoundException when the node has no entry, so check ContainsKey first.
            return this.backUpItemCollections[node.FullName];
        }

        public IEnumerator<NodeBackupItem> GetEnumerator()
        {
            // Yields the backup items only, without their keys, in the dictionary's own order.
            return this.backUpItemCollections.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }


    [DataContract(IsReference = true)]
    public class NodeBackupItem
    {
        [DataMember]
        public string NodeFullName;

        [DataMember]
        public IDictionary<string, object> NodeProps;

        public NodeBackupItem(string fullName, IDictionary<string, object> props)
        {
            this.NodeFullName = fullName;
            // The caller's dictionary is stored by reference, so later changes to it show in this
            // item.
            this.NodeProps = props;
        }
    }
}
