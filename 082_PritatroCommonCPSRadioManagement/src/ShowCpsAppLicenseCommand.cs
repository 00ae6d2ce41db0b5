/*
 * Shows the CPS application license dialog through the shared interaction instance and always
 * returns true.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class ShowCpsAppLicenseCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {        
            this.CpsInternalInstances.Interaction.ShowCpsAppLicenseDialog();     

            return true;
        }
    }
}
