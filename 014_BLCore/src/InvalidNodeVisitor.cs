/*
 * Adds every traversed node whose UIValid is not true to the caller's hash set. Because it is a
 * HashSet, a node reached twice is stored once.
 */
using BL.Core.Interface;
using System.Collections.Generic;

namespace BL.Core
{
    internal class InvalidNodeVisitor : SameOperationVisitor
    {
        readonly HashSet<INode> invalidNodes;

        internal InvalidNodeVisitor(HashSet<INode> inputInvalidNodes)
        {
            this.invalidNodes = inputInvalidNodes;
        }

        protected override void SameOperation(INode node)
        {
            if (node.UIValid == true)
     			return;
            this.invalidNodes.Add(node);
        }
    }
}
