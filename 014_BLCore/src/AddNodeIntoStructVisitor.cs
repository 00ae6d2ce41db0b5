/*
 * Adds a new child node to every record of one named record set. The set is matched by name in the
 * header callback, and the work is passed to the static helper.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

using System.Linq;

namespace BL.Core
{
    internal class AddNodeIntoStructVisitor : Visitor
    {
        readonly string setTypeName;
        readonly BLNode defaultNode;

        internal AddNodeIntoStructVisitor(string setName, BLNode newNode)
        {
            this.setTypeName = setName;
            this.defaultNode = newNode;
        }

        public override void VisitRecSetHeader(IRecSet set)
        {
            if (setTypeName == set.Name)
            {
                AddNodeToStructureAndRecords_Internal(set, this.defaultNode);
            }
        }   

        internal static void AddNodeToStructureAndRecords_Internal(IRecSet recset, INode defaultNode)
        {
            var recoertIt = recset.OfType<BLRecord>().GetEnumerator();
            while (recoertIt.MoveNext())
            {
                // Each record gets its own clone, so no two records share one node instance, and
                // the template itself is never attached to a record.
                BLNode newNode = ((defaultNode as BLNode).Clone()) as BLNode;
                recoertIt.Current.AddChild(newNode);
            }

            // Only a record-set template is registered in the document helper's set dictionary; a
            // field template skips this step.
            if (defaultNode is IRecSet)
                (recset as BLRecSet).DocumentHelper.UpdateDicSet(defaultNode as IRecSet);
        }
    }
}
