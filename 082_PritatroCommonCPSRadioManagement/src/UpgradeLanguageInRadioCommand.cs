/*
 * Starts a batch operation that upgrades the language in the selected radios. The command is
 * disabled under RadioCentral and enabled only when the first parameter is a non-empty sequence of
 * RadioBase. Execution checks modify access for the radios' serial numbers before building and
 * running the batch operation, and always returns null.
 */
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class UpgradeLanguageInRadioCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (RuntimeInfo.RadioCentral)
            {
                return false;
            }

            var radios = paras[0] as System.Collections.Generic.IEnumerable<RadioBase>;
            return radios != null && radios.Any();
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var radios = paras[0] as System.Collections.Generic.IEnumerable<RadioBase>;
            if (radios != null && radios.Any())
            {
                // The access check covers every selected radio's serial number and runs before the
                // batch operation is created or executed.
                this.LocalService.CheckAccessForRadioResources(radios.Select(x => x.SerialNumber).ToList(), "modify");

                var batchOp = new UpgradeLanguageInRadiosBatchOp(radios.ToList());
                this.ExecuteBatchOp<object>(batchOp);
            }
            return null;
        }
    }    
}
