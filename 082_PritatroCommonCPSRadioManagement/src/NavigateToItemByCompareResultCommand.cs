/*
 * Navigates from a CompareResultViewInfo given as the first argument, using
 * NavigateToSourceByCompareResultCommand to validate the arguments and to perform the navigation.
 * It returns false on failed validation, a wrong argument type or a null item, and otherwise
 * returns DoNavigate's result.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class NavigateToItemByCompareResultCommand:CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            if (!NavigateToSourceByCompareResultCommand.CanNavigate(paras))
            {
                return false;
            }
            bool isTarget = true; 
            
            CompareResultViewInfo e = paras[0] as CompareResultViewInfo;
            if (e == null)
            {
                return false;
            }
           
                // isTarget is fixed at true, so e.Source is always the item taken.
                CompareResultViewInfoItem nodeItem = isTarget ? e.Source : e.Target;

                if (nodeItem == null)
                {
                    return false;
                }

                CompareUtility.MakeSureNavigateDataExist(nodeItem);
                return NavigateToSourceByCompareResultCommand.DoNavigate(nodeItem);

          
           
        }
    }
}
