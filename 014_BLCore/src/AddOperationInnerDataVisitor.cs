/*
 * Collects every record set that a traversal reaches while the document is in edit mode. After the
 * walk, the caller calls FinalRunRecSetChanged to raise one inner-add change notification per
 * collected set.
 */
using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.Core
{
    internal class AddOperationInnerDataVisitor : SameOperationVisitor
    {
        private readonly IList<IRecSet> addRecSetList = new List<IRecSet>();

        /// <summary>
        /// Call this only after Accept has finished. Sets reached outside edit mode were never
        /// collected, so they get no notification.
        /// </summary>
        internal void FinalRunRecSetChanged()
        {
            foreach(var recset in addRecSetList)
            {
                (recset as BLRecSet).OnRecSetChanged(null, RecSetOperationAction.InnerAdd, false);
            }
        }

        protected override void SameOperation(INode node)
        {
            SetAdded(node);
        }

        private void SetAdded(INode node)
        {
            if ((node is BLRecSet) 
                && node.Document.IsEditMode)
            {
                addRecSetList.Add(node as IRecSet);
            }
        }
    }
}
