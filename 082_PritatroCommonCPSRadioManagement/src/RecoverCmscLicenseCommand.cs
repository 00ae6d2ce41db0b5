/*
 * Runs a batch operation that recovers all CMSC features; it takes no arguments from the caller
 * and returns null.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    internal class RecoverCmscLicenseCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            var batchOp = new RecoverAllCMSCFeaturesBatchOp();
            ExecuteBatchOp(batchOp);
            
            return null;
        }
    }
}
