/*
 * Refreshes the dialog's list of available radios for the EIDs the user has ticked. It uses the
 * selected devices, the current group and a feature type passed as the second argument. It then
 * sets or clears the no-available-radio warning.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Linq;
    using CommonServiceLocator;
    using Pritatro.Common.CustomException;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.Controls;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;

    class RegistRadioFeatureGroupChangeCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }

            var disContext = paras[0] as RegisterRadioLicenseContext;

            if (disContext == null)
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length < 2)
            {
                // This path and the end both return a boxed false rather than null.
                return false; ;
            }

            var context = paras[0] as RegisterRadioLicenseContext;
            var featureType = (int)paras[1];

            var eidDetails = context.EIDDetails.Cast<EIDDetail>().Where(eidDetail => eidDetail.IsSelected).ToList();
            // With no ticked EID, the available list is left as it was and the warning below is
            // cleared.
            if (eidDetails.Any())
            {
                LocalService.GetAvailableDevices(
                    context.AvailableDevices, context.SelectedDevices, context.SelectedGroup.ID, eidDetails, featureType);
            }

            // The warning appears only when at least one EID is ticked and no radio qualifies.
            if (!context.AvailableDevices.Any() && eidDetails.Any())
            {
                context.NoDeviceWarning = Resources.Licenses_No_Available_Radio;
            }
            else
            {
                context.NoDeviceWarning = string.Empty;
            }

            return false;
        }
    }
}
