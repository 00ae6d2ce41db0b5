/*
 * Runs RecoverAllRadioFeaturesBatchOp through ExecuteBatchOp without reading any argument, and is
 * disabled only when the radio central role check for "Licenses" fails.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.Global;

    class RecoverRadioLicenseCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed("Licenses"))
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {

            var recoverbo = new RecoverAllRadioFeaturesBatchOp();
            this.ExecuteBatchOp(recoverbo);
            return null;
        }
    }
}
