/*
 * Starts the SRO flow in ModifyRadio mode. CanExecute needs a single SROWriteRadioContext with
 * neither an ID read nor a write running. ExecuteCmd passes that context as the second argument so
 * the base attaches it to the selection context.
 */
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PreSroExecuteWriteRadioCommand : PreSroCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || paras.Length != 1 || !(paras[0] is SROWriteRadioContext) ||
                ((SROWriteRadioContext)paras[0]).IsReadIDsRunning || ((SROWriteRadioContext)paras[0]).IsWriteRadioRunning)
                return false;
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            return base.ExecuteCmd(SROOperationMode.ModifyRadio, paras[0]);
        }
    }
}
