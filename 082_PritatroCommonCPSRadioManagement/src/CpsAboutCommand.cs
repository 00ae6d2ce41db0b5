/*
 * Opens the CPS about dialog through the shared interaction instance and always returns true.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class CpsAboutCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            this.CpsInternalInstances.Interaction.ShowCpsAboutDialog();

            return true;
        }
    }
}
