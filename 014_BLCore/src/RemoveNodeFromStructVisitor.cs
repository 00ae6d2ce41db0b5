/*
 * Removes a named child node from every record of one named record set, which is matched by its
 * header name. The helper first takes each record's node and removes it from that record's
 * children map. It then runs the delete visitor over each removed node, so deletion flags and
 * reference triggers apply to the detached nodes.
 */
using BL.Utility;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using System.Collections.Generic;
using System.Linq;

namespace BL.Core
{
    internal class RemoveNodeFromStructVisitor : Visitor
    {
        readonly string setTypeName;
        readonly string defaultNodeName;

        internal RemoveNodeFromStructVisitor(string setTypeName, string defaultNodeName)
        {
            this.setTypeName = setTypeName;
            this.defaultNodeName = defaultNodeName;
        }

        public override void VisitRecSetHeader(IRecSet set)
        {
            if (setTypeName == set.Name)
            {
                RemoveNodeFromStructureAndRecords_Internal(set, defaultNodeName);
            }
        }

        internal static void RemoveNodeFromStructureAndRecords_Internal(IRecSet recset, string nodeName)
        {
            IList<INode> needClearNode = new List<INode>();
            var recoertIt = recset.OfType<BLRecord>().GetEnumerator();
            while (recoertIt.MoveNext())
            {
                // The node is looked up before its map entry is removed, so the later delete pass
                // still holds a reference to it.
                INode nodeToRemove = recoertIt.Current.GetNode(nodeName);
                needClearNode.Add(nodeToRemove);
                recoertIt.Current.ChildrenMap.Remove(nodeName);
            }
            // A new delete visitor is created for each removed node.
            foreach(var item in needClearNode)
            {
                using (Visitor V = new DeleteOperationInnerDataVisitor())
                {
                    item.Accept(V);
                }
            }
        }
    }
}
