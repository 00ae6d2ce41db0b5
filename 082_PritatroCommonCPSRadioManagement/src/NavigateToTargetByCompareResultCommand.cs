/*
 * Navigates from the Target side of a compare result to the matching field in the configuration
 * editor. It uses the same existence check and the same DoNavigate logic as the source command.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class NavigateToTargetByCompareResultCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (!CanExecute(paras))
            {
                return false;
            }

            bool isSource = false;
            CompareResultViewInfo compareResultViewInfo = paras[0] as CompareResultViewInfo;
            if (compareResultViewInfo == null)
            {
                return false;
            }

            // isSource is fixed to false, so this command always works on the Target item.
            CompareResultViewInfoItem navigateItem = isSource ? compareResultViewInfo.Source : compareResultViewInfo.Target;
            if (navigateItem == null)
            {
                return false;
            }
            // A deleted radio or configuration raises an exception here before any navigation.
            CompareUtility.MakeSureNavigateDataExist(navigateItem);
            return NavigateToSourceByCompareResultCommand.DoNavigate(navigateItem);
        }
    }
}
