/*
 * Starts the SRO flow in ReadLicense mode. CanExecute hands the base a mode value, so it ignores
 * its own arguments and always returns true.
 */
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PreSroReadRadioCommand : PreSroCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return base.CanExecute(SROOperationMode.ReadLicense);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            return base.ExecuteCmd(SROOperationMode.ReadLicense);
        }

    }
}
