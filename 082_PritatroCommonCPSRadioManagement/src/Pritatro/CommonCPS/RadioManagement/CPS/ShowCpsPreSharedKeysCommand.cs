/*
 * Opens the pre-shared keys dialog through the interaction service, ignoring any arguments.
 * CanExecute always reports true.
 */
using CommonUtility;
using CommonBase;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.CPS
{
    internal class ShowCpsPreSharedKeysCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            CpsInternalInstances.Interaction.ShowCpsPreSharedKeysDialog();
            // The dialog's outcome is not inspected; the command returns true whenever
            // ShowCpsPreSharedKeysDialog returns without throwing.
            return true;
        }

        public override bool CanExecute(params object[] paras)
        {
            return true;
        }
    }
}
