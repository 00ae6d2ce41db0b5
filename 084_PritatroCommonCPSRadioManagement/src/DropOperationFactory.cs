/*
 * Picks the drop handler for a tree node: set categories get a SetCategoryDropOperation and sets
 * get a SetDropOperation. Configurations, any other node type and null all end in a
 * LegacyCommonException.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public static class DropOperationFactory
    {
        /// <summary>
        /// Gets the drop operation.
        /// </summary>
        /// <param name="treeNode">The tree node.</param>
        /// <returns></returns>
        /// <exception cref="Pritatro.Common.LegacyCustomException.LegacyCommonException">Not support this type!</exception>
        public static IDropOperation GetDropOperation(ITreeNode treeNode)
        {
            // The `is` test is false for null, so a null node falls through to the exception.
            if (treeNode is SetCategory)
            {
                return new SetCategoryDropOperation((SetCategory)treeNode);
            }
            else if (treeNode is Set)
            {
                return new SetDropOperation((Set)treeNode);
            }
            else
            {
                throw new LegacyCommonException("Not support this type!");
            }
        }
    }
}
