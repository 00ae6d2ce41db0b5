/*
 * Always reports itself executable and, when run, asks the interaction factory singleton to open
 * the window for editing the configurable buttons panel, then returns true.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class EditConfigurableButtonsPanelCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            InteractionHelper.InteractionFactory.GetInstance().ShowEditConfigurableButtonsPanelWindow();
            return true;
        }
    }
}
