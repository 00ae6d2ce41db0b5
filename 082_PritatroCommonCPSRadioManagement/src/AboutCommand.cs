/*
 * Shows the about dialog through the shared interaction instance and reports success by returning
 * true.
 */
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class AboutCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            InteractionFactory.GetInstance().ShowAboutDialog();
            return true;
        }
    }
}
