/*
 * Keeps a collection of BLNode values that skips duplicates, storing them in a list while it is
 * small and moving them into a hash set once the list reaches the switch size, so lookups stay
 * fast. AddNode decides which store is in use, and Contain and HasNode consult both stores.
 * Enumeration reads the hash set whenever it exists, because from then on the set holds every
 * node. Clear empties both stores but keeps them allocated, so after a switch, later additions
 * keep going to the hash set.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;


namespace BL.Core
{
    /// <summary>
    /// Data type of collection of BLNode.
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class BLNodeList : IEnumerable<BLNode>
    {
        /// <summary>
        /// Size at which the list is converted: once it holds 20 nodes, the next AddNode builds the
        /// hash set.
        /// </summary>
        private const Int32 ConstListSwich = 20;
        [DataMember]
        private List<BLNode> _nodeList;
        [DataMember]
        private HashSet<BLNode> _nodeHashList;

        /// <summary>
        /// Whether contains BLNode
        /// </summary>
        public bool HasNode
        {
            get
            {
                if (_nodeList != null && _nodeList.Count > 0)
                {
                    return true;
                }
                else if (_nodeHashList != null && _nodeHashList.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Add BLNode
        /// </summary>
        /// <param name="dep"></param>
        public void AddNode(BLNode dep)
        {
            if (_nodeList == null)
            {
                // The very first node goes in without a duplicate check because the list was
                // empty.
                _nodeList = new List<BLNode> { dep };
            }
            else
            {
                if (_nodeHashList != null)
                {
                    if (!_nodeHashList.Contains(dep))
                    {
                        _nodeHashList.Add(dep);
                    }
                }
                else
                {
                    if (_nodeList.Count >= ConstListSwich)
                    {
                        // Example: with 20 distinct nodes in the list, adding a 21st builds a set
                        // of 20, adds the new node to make 21 and empties the list. If the node is
                        // already among the 20, the set is built but the list keeps its contents,
                        // and the set still holds every node.
                        _nodeHashList = new HashSet<BLNode>(_nodeList);
                        if (!_nodeHashList.Contains(dep))
                        {
                            _nodeHashList.Add(dep);

                            _nodeList.Clear();
                        }
                    }
                    else if (!_nodeList.Contains(dep))
                    {
                        _nodeList.Add(dep);
                    }
                }
            }
        }

        /// <summary>
        /// Whether contains BLNode
        /// </summary>
        /// <param name="dep"></param>
        /// <returns></returns>
        public Boolean Contain(BLNode dep)
        {
            Boolean result = false;
            if (_nodeList != null)
            {
                result = _nodeList.Contains(dep);
            }
            if (_nodeHashList != null)
            {
                // Both stores are checked because the list can still hold nodes after the set
                // exists.
                result = result || _nodeHashList.Contains(dep);
            }
            return result;
        }

        /// <summary>
        /// Clear all nodes
        /// </summary>
        public void Clear()
        {
            if (_nodeList != null)
            {
                _nodeList.Clear();
            }
            if (_nodeHashList != null)
            {
                _nodeHashList.Clear();
            }
        }

        /// <summary>
        /// iterator
        /// </summary>
        /// <returns></returns>
        public IEnumerator<BLNode> GetEnumerator()
        {
            // The hash set is preferred because, once it exists, it holds every node. When nothing
            // was ever added, this returns an empty enumerator.
            if (_nodeHashList != null)
            {
                return _nodeHashList.GetEnumerator();
            }
            if (_nodeList != null)
            {
                return _nodeList.GetEnumerator();
            }
            return new List<BLNode>().GetEnumerator();
        }

        /// <summary>
        /// iterator
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
