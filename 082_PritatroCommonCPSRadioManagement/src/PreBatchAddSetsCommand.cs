/*
 * Opens the add-sets dialog for a set category. CanExecute rejects null categories and, depending
 * on RuntimeInfo.IsReduceShareableSetMode, either root or top categories, then defers to
 * ConfigEditorService. ExecuteCmd chooses between a single-set and a multiple-set dialog context.
 * It decides using the force-load set map and the category's embedded-record state.
 */
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PreBatchAddSetsCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            SetCategory setCategory = (SetCategory)paras[0];
            if (setCategory == null)
            {
                return false;
            }
            // In reduced shareable set mode only the root is excluded; otherwise top sets are
            // excluded.
            if (RuntimeInfo.IsReduceShareableSetMode)
            {
                if (setCategory.IsRoot)
                {
                    return false;
                }
            }
            else
            {
                if (setCategory.IsTopSet)
                {
                    return false;
                }
            }
            return ConfigEditorService.CanPreAddMultipleSets(setCategory);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            SetCategory setCategory = (SetCategory)paras[0];

            // A category missing from the force-load map counts as not supporting multiple sets.
            bool isMultiSetSupported = false;
            ForceLoadSetTypeInfo setCategoryInfo = ForceLoadSetMap.GetInstance().GetTargetSetTypeInfoByTargetSet(setCategory.Name);
            if (setCategoryInfo != null)
            {
                isMultiSetSupported = setCategoryInfo.IsSupportAddMultiSets;
            }
            // The single-set dialog is used when the category is neither a BL embedded record nor
            // multi-set capable, or when its embedded sets need references added. The ?. yields
            // null for categories that are not SetCategoryOpBase, and null never equals true.
            if ((!ConfigEditorUtility.IsBLEmbeddedRecord(setCategory.Name) && !isMultiSetSupported) || (setCategory as SetCategoryOpBase)?.NeedAddReferForEmbeddedSets() == true)
            {
                AddSetsContext setsContext = ConfigEditorService.PreAddMultipleSets(setCategory);
                Interaction.ShowAddSetsDialog(setsContext);
            }
            else
            {
                AddMultipleSetsContext addMultipleSetsContext = ConfigEditorService.PreAddMultipleSets(setCategory) as AddMultipleSetsContext;
                // When the service returns another context type, an empty multiple-sets context
                // tied to this category is shown instead.
                if (addMultipleSetsContext == null)
                {
                    addMultipleSetsContext = new AddMultipleSetsContext();
                    addMultipleSetsContext.OriginalSetCategory = setCategory;
                }
                Interaction.ShowAddSetsDialog(addMultipleSetsContext);
            }
            return true;
        }
    }
}
