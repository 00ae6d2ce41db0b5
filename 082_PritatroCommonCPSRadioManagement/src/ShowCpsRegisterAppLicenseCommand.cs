/*
 * Opens the register-application-license dialog with a new RegisterApplicationLicenseContext on
 * each run and returns true whatever the dialog does.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class ShowCpsRegisterAppLicenseCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            var context = new RegisterApplicationLicenseContext();
            this.CpsInternalInstances.Interaction.ShowCpsRegisterAppLicenseDialog(context);

            return true;
        }
    }
}
