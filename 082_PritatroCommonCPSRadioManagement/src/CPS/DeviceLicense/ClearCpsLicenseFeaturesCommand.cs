/*
 * Clears the EID and feature selection state held in a CpsRegisterRadioLicenseContext, which is
 * passed as the first command argument. CanExecute allows this only when that context has
 * something to clear.
 */
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.LocalService.UIContextValidator;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceLicense
{
    public class ClearCpsLicenseFeaturesCommand : CpsCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
                return false;
            var cpsLicenseContext = paras[0] as CpsRegisterRadioLicenseContext;
            if (cpsLicenseContext == null)
                return false;
            // There is nothing to clear when there are no EID details and the EID string is null
            // or empty.
            if (!cpsLicenseContext.EIDDetails.Any() &&
                string.IsNullOrEmpty(cpsLicenseContext.EidString))
                return false;
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
                return null;
            var cpsLicenseContext = paras[0] as CpsRegisterRadioLicenseContext;
            if (cpsLicenseContext == null)
                return null;
            // The history, details, selection, change source and EID string are reset together,
            // leaving the context fully empty; the command returns null in every case.
            cpsLicenseContext.EidHistory.Clear();
            cpsLicenseContext.EIDDetails.Clear();
            cpsLicenseContext.SelectedEidDetails.Clear();
            cpsLicenseContext.SelectChangeSource = null;
            cpsLicenseContext.EidString = string.Empty;
            return null;
        }
    }
}
