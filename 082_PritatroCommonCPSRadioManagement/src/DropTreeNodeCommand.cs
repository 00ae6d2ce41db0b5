/*
 * Drops an intermediate set onto a tree node. The dragged item is either a set or a set category
 * that holds exactly one set. DropOperationFactory picks the drop operation for the target node.
 * CanExecute asks that operation whether the set may be dropped, and ExecuteCmd tells it to drop
 * the set.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    internal class DropTreeNodeCommand : CommandBase
    {
        public DropTreeNodeCommand()
            : base(null, null)
        {
        }

        public override bool CanExecute(params object[] paras)
        {
            // The first argument is the dragged item and the second is the target tree node.
            if ((paras == null) || ((!(paras[0] is IntermediateSet) && !(paras[0] is IntermediateSetCategory)) || !(paras[1] is ITreeNode)))
            {
                return false;
            }
            IntermediateSet intermediateSet;
            if (paras[0] is IntermediateSet)
            {
                intermediateSet = (IntermediateSet)paras[0];
            }
            else
            {
                // A category with zero sets or with several sets cannot be dropped, because there
                // is no single set to hand on.
                if (((IntermediateSetCategory)paras[0]).IntermediateSets.Count != 1)
                {
                    return false;
                }
                intermediateSet = ((IntermediateSetCategory)paras[0]).IntermediateSets[0];
            }
            return DropOperationFactory.GetDropOperation((ITreeNode)paras[1]).CanDropSet(intermediateSet);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            IntermediateSet set;
            if (paras[0] is IntermediateSet)
            {
                set = (IntermediateSet)paras[0];
            }
            else
            {
                // Applies the same single-set rule as CanExecute and returns false without
                // dropping.
                if (((IntermediateSetCategory)paras[0]).IntermediateSets.Count != 1)
                {
                    return false;
                }
                set = ((IntermediateSetCategory)paras[0]).IntermediateSets[0];
            }
            DropOperationFactory.GetDropOperation((ITreeNode)paras[1]).DropSet(set);
            return true;
        }
    }
}
