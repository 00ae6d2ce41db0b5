/*
 * Opens one of two licensing dialogs. When the first argument is a CpsRegisterRadioLicenseContext,
 * it is given the register-licenses title and shown in the register-devices dialog. Otherwise,
 * including when no arguments are passed, a new recover context with the recover title is shown in
 * the licensing-devices dialog. CanExecute always returns true, and ExecuteCmd returns null.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System.Linq;
    using Res = Pritatro.CommonCPS.ResourceRepository.Resources;

    public class ShowCpsAddLicensingDevicesCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            if(paras.Any() && paras[0] is CpsRegisterRadioLicenseContext)
            {
                var cpsRegisterRadioLicenseContext = paras[0] as CpsRegisterRadioLicenseContext;
                cpsRegisterRadioLicenseContext.Title = Res.CPS2_Register_Device_Licenses_Title;
                CpsInternalInstances.Interaction.ShowCpsAddRegisterDevicesDialog(cpsRegisterRadioLicenseContext);
            }
            else
            {
                var context = new CpsRecoverDeviceLicenseContext { Title = Res.CPS2_Recover_Device_Licenses_Title };
                CpsInternalInstances.Interaction.ShowCpsAddLicensingDevicesDialog(context);
            }

            return null;
        }

        public override bool CanExecute(params object[] paras)
        {
            return true;
        }
    }
}
