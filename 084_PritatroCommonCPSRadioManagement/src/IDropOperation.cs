using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// What a tree node does with a set or set category dropped on it.
    /// </summary>
    public interface IDropOperation
    {
        bool CanDropSet(IntermediateSet dataSet);

        bool CanDropSetCategory(IntermediateSetCategory dataSetCategory);

        void DropSet(IntermediateSet dataSet);

        void DropSetCategory(IntermediateSetCategory dataSetCategory);
    }
}
