/*
 * Starts the single-radio clone flow. CanExecute allows it only while the active data context is a
 * Configuration, and ExecuteCmd ignores its arguments and runs the shared SRO selection with
 * CloneRadio.
 */
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PreSroCloneRadioCommand : PreSroCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            object data = RuntimeInfo.ActiveDataContext;
            if (data is Configuration)
            {
                return true;
            }
            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            return base.ExecuteCmd(SROOperationMode.CloneRadio);
        }
    }
}
