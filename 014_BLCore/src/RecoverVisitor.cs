/*
 * Reverses the delete marking by clearing IsDeleted on every traversed node. Set notifications and
 * reference triggers raised at deletion are not undone here.
 */
using BL.Core.Interface;

namespace BL.Core
{
    internal class RecoverVisitor : SameOperationVisitor
    {

        protected override void SameOperation(INode node)
        {
            Recover(node);
        }

        private static void Recover(INode node)
        {
            BLNode blnode = node as BLNode;
            if (blnode.IsDeleted)
            {
                blnode.IsDeleted = false;
            }
        }

    }
}
