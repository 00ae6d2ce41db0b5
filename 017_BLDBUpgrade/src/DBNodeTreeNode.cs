/*
 * Builds a mirror tree over a DBNode tree that gives each node a parent link and the name of its
 * enclosing record set, and edits both trees together. The public constructor wraps every
 * descendant recursively. CreateChild, AddChildRecord, InsertChildRecord and RemoveChild change
 * the wrapped node's ChildNodesList and the mirror's Childs in step, so indexes in the two lists
 * must stay aligned. Lookups by set name search direct children only, and the traversal helpers
 * walk the mirror in pre-order or post-order.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using System.Linq;

namespace BL.DBUpgrade
{
    public class DBNodeTreeNode
    {
        public DBNodeTreeNode(DBNode node) : this(node, null)
        {
        }

        private DBNodeTreeNode(DBNode node, DBNodeTreeNode parent)
        {
            InnerNode = node;
            Parent = parent;
            // Parent is assigned before this call because CalculateSetName reads Parent.SetName,
            // and children are built afterwards so they can inherit this node's SetName.
            CalculateSetName();
            Childs = new List<DBNodeTreeNode>();
            if (node.ChildNodesList != null)
            {
                node.ChildNodesList.ForEach(x => Childs.Add(new DBNodeTreeNode(x, this)));
            }
        }

        /// <summary>
        /// A RefSet names its own set; any other node takes its parent's SetName, and a root that
        /// is not a RefSet uses its own name. Example: root Conf gives "Conf", its child RefSet
        /// Users gives "Users", and a Record under it and that record's fields also give "Users".
        /// The value is computed once in the constructor and is not recomputed when Parent later
        /// changes.
        /// </summary>
        private void CalculateSetName()
        {
            if (InnerNode is RefSet)
            {
                SetName = InnerNode.Name;
            }
            else
            {
                SetName = Parent == null ? InnerNode.Name : Parent.SetName;
            }
        }

        public DBNodeTreeNode Parent { get; private set; }

        public List<DBNodeTreeNode> Childs { get; private set; }

        public DBNode InnerNode { get; private set; }

        public string SetName { get; private set; }

        public T CreateChild<T>(string fieldId) where T : DBNode, new()
        {
            T newNode = new T
            {
                Name = fieldId,
            };
            InnerNode.AddChild(newNode);
            Childs.Add(new DBNodeTreeNode(newNode, this));
            return newNode;
        }

        public void AddChildRecord(DBNodeTreeNode treeNode)
        {
            InnerNode.AddChild(treeNode.InnerNode);
            treeNode.Parent = this;
            Childs.Add(treeNode);
        }

        public void InsertChildRecord(DBNodeTreeNode treeNode, int index)
        {
            // An index equal to Childs.Count is allowed and appends; only larger values throw
            // ArgumentIllegal, and a negative index reaches List.Insert, which throws
            // ArgumentOutOfRangeException.
            if (index > Childs.Count)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentIllegal);
            }
            // Index 0 goes through AddChild, then the node is moved to position 0 so the two lists
            // stay aligned with the mirror.
            if (index == 0)
            {
                InnerNode.AddChild(treeNode.InnerNode);
                InnerNode.ChildNodesList.Remove(treeNode.InnerNode);
                InnerNode.ChildNodesList.Insert(0, treeNode.InnerNode);
            }
            else
            {
                InnerNode.ChildNodesList.Insert(index, treeNode.InnerNode);
            }
            treeNode.Parent = this;
            Childs.Insert(index, treeNode);
        }

        public void RemoveChild(DBNodeTreeNode child)
        {
            Childs.Remove(child);
            InnerNode.ChildNodesList.Remove(child.InnerNode);
        }

        /// <summary>
        /// Searches only direct children by SetName and returns the first match or null; a match
        /// that is not a RefSet throws DataFormatError.
        /// </summary>
        public DBNodeTreeNode FindRefSetByName(string name)
        {
            DBNodeTreeNode result = Childs.FirstOrDefault(x => x.SetName == name);
            if (result != null && !(result.InnerNode is RefSet))
            {
                throw new LegacyCommonException(CommonErrorCode.DataFormatError);
            }
            return result;
        }

        internal List<DBNodeTreeNode> GetEmbeddedSets(string setName)
        {
            DBNodeTreeNode refSet = FindRefSetByName(setName);
            if (refSet != null)
            {
                return refSet.Childs.Where(x => x.IsRecord).ToList();
            }
            return new List<DBNodeTreeNode>();
        }

        public void SortEmbeddedSet(string setName, System.Comparison<DBNodeTreeNode> comparison)
        {
            DBNodeTreeNode refSet = FindRefSetByName(setName);
            if (refSet != null)
            {
                // Only the mirror's Childs list is reordered; the wrapped node's ChildNodesList
                // keeps its order.
                refSet.Childs.Sort(comparison);
            }
        }

        /// <summary>
        /// Returns false when the set is missing or no Record child has that UUID; otherwise
        /// removes the first matching record from both trees and returns true.
        /// </summary>
        public bool RemoveChildRecord(string setName, string childUuid)
        {
            DBNodeTreeNode refSet = FindRefSetByName(setName);
            if (refSet == null)
            {
                return false;
            }
            DBNodeTreeNode child = refSet.Childs.FirstOrDefault(x => (x.IsRecord) && ((x.InnerNode as Record).UUID == childUuid));
            if (child == null)
            {
                return false;
            }
            refSet.RemoveChild(child);
            return true;
        }

        public void ResetParent()
        {
            Parent = null;
        }

        public DBNodeTreeNode FindChildByName(string name)
        {
            return Childs.FirstOrDefault(x => x.InnerNode.Name == name);
        }

        /// <summary>
        /// Pre-order: the action sees a node before its children, whereas BackTraverse calls it
        /// after all children.
        /// </summary>
        public void FrontTraverse(DBNodeTreeNodeAction action)
        {
            action(this);
            foreach (DBNodeTreeNode child in Childs)
            {
                child.FrontTraverse(action);
            }
        }

        public void BackTraverse(DBNodeTreeNodeAction action)
        {
            foreach (DBNodeTreeNode child in Childs)
            {
                child.BackTraverse(action);
            }
            action(this);
        }

        internal DBNodeTreeNode GetParentRecord()
        {
            DBNodeTreeNode parent = this.Parent;
            while (parent != null)
            {
                if (parent.IsRecord)
                {
                    return parent;
                }
                parent = parent.Parent;
            }
            return null;
        }

        /// <summary>
        /// Returns this node's UUID if it is a Record, otherwise the nearest Record ancestor's,
        /// otherwise null; GetParentRecord starts from Parent and never considers the node itself.
        /// </summary>
        internal string GetRecordUUID()
        {
            if (this.IsRecord)
            {
                return (InnerNode as Record).UUID;
            }
            DBNodeTreeNode parent = this.GetParentRecord();
            if (parent != null)
            {
                return (parent.InnerNode as Record).UUID;
            }
            return null;
        }

        /// <summary>
        /// Includes this node and nested records at every depth, in pre-order.
        /// </summary>
        internal List<DBNodeTreeNode> GetAllRecords()
        {
            List<DBNodeTreeNode> allRecords = new List<DBNodeTreeNode>();
            FrontTraverse(node =>
            {
                if (node.IsRecord)
                {
                    allRecords.Add(node);
                }
            });
            return allRecords;
        }

        internal bool IsRecord
        {
            get
            {
                return this.InnerNode is Record;
            }
        }
    }
}
