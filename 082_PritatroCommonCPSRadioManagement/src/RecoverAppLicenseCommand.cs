/*
 * Starts application license recovery as a batch operation, but only for the ACN, DIT and
 * MototrboPro PAC identifiers. Any other identifier gets a notification that there are no
 * application licenses. CanExecute is disabled only when the radio central role check for
 * "Licenses" fails.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Windows;

    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.Controls;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.RadioManagement.Global;

    class RecoverAppLicenseCommand : CommandBase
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
            if (RuntimeInfo.PACIdentifier == PACIdentifier.ACN ||
                RuntimeInfo.PACIdentifier == PACIdentifier.DIT ||
                RuntimeInfo.PACIdentifier == PACIdentifier.MototrboPro)
            {
            var bo = new RecoverAppLicenseBatchOp();
                this.ExecuteBatchOp(bo);
            }
            else
            {                
                // No batch operation starts on this path, and the command returns null either way.
                Interaction.ShowNotificationDialog(Resources.RMC_Note_No_AppLicenses, Resources.RMC_Note_Title);
            }
            


            return null;
        }
    }
}
