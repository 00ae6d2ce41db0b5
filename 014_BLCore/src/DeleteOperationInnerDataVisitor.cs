/*
 * Marks every node in a traversal as deleted and handles the side effects. Record sets reached in
 * edit mode are queued. Reference fields with a selected record notify that record's set. After
 * the walk, FinalRunRecSetChanged sends a delete notification for each queued set, with a
 * different flag for dynamic sets. It then triggers unload-sensitive nodes once for the distinct
 * dynamic set names.
 */
using BL.Core.Interface;
using System.Collections.Generic;
using System.Linq;

namespace BL.Core
{
    internal class DeleteOperationInnerDataVisitor : SameOperationVisitor
    {
        private readonly IList<IRecSet> delRecSetList = new List<IRecSet>();
        /// <summary>
        /// Call this only after Accept has completed. If nothing was queued, it returns before
        /// sending any notification.
        /// </summary>
        internal void FinalRunRecSetChanged()
        {
            if (delRecSetList.Count == 0)
                return;
            IList<string> setNAmes = new List<string>();
            foreach (var recSet in delRecSetList)
            {
                if (recSet.RecSetType == SetType.Dynamic)
                {
                    (recSet as BLRecSet).OnRecSetChanged(null, RecSetOperationAction.Del, true);
                    // Names are de-duplicated, so a dynamic set type deleted in several places is
                    // passed to the unload trigger only once.
                    if (!setNAmes.Any(t => t == recSet.Name))
                    {
                        setNAmes.Add(recSet.Name);
                    }
                }
                else
                {
                    (recSet as BLRecSet).OnRecSetChanged(null, RecSetOperationAction.Del, false);
                }
            }
            if(setNAmes.Count>0)
            {
                // All collected names go to the document helper of the first queued set.
                IBLDocumentHelper doc = delRecSetList[0].DocumentInternal as IBLDocumentHelper;
                BLRecSet.TriggerSetUnloadSensitiveNode(setNAmes,SetType.Dynamic,doc);
            }
        }

        protected override void SameOperation(INode node)
        {
            SetDeleted(node);
        }

        private void SetDeleted(INode node)
        {
            BLNode blnode = node as BLNode;
            // The flag is set only once. A node that is already deleted still gets the set or
            // reference handling below.
            if (!blnode.IsDeleted)
            {
                blnode.IsDeleted = true;
            }

            if (node is BLRecSet)
            {
                if (node.Document.IsEditMode)
                {
                    delRecSetList.Add(node as IRecSet);
                }
            }
            else if (node is BLRefField)
            {
                BLRefField refField = node as BLRefField;
                if (refField._selRecord != null)
                {
                    ((refField._selRecord.RecSet) as BLRecSet).TriggerRefRecordSenstiveField(node,refField.InternalValue);
                }
            }
        }
    }
}
