/*
 * Refreshes the available devices of a capacity-license context after its selected group changes,
 * using the ticked EID details and the mode passed as the second argument. It then sets the
 * no-device warning to match. Unlike the filter command, it neither clears the device lists first
 * nor stops when devices are already selected.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Linq;

    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.LocalService;

    /// <summary>
    /// Command Method: deal with selected group changed.
    /// </summary>
    internal class RegistCmscFeatureGroupChangeCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }

            // The command is enabled for any context instance; the group itself is read from the
            // context's SelectedGroup.
            if (!(paras[0] is RegisterCapacityMaxLicenseContext))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Execute command.
        /// </summary>
        /// <param name="paras">RegisterCapacityMaxLicenseContext and Group, int mode (0 : only order by quantity, 1 : additional order by type.)</param>
        /// <returns>false.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length < 2)
            {
                return false;
            }

            RegisterCapacityMaxLicenseContext registerCapacity = paras[0] as RegisterCapacityMaxLicenseContext;
            int mode = (int)paras[1];

            var eidList = registerCapacity.EIDDetails.Cast<EIDDetail>()
                .Where(eidDetail => eidDetail.IsSelected).ToList();
            if (eidList.Any())
            {
                LocalService.GetAvailableCMSCDevices(registerCapacity.AvailableDevices, registerCapacity.SelectedDevices, registerCapacity.SelectedGroup.ID, eidList, mode);
            }

            // The warning is shown only when EIDs are ticked but no devices are available; with no
            // ticked EIDs it is cleared.
            if (!registerCapacity.AvailableDevices.Any() && eidList.Any())
            {
                registerCapacity.NoDeviceWarning = Resources.Licenses_No_Available_Radio;
            }
            else
            {
                registerCapacity.NoDeviceWarning = string.Empty;
            }

            return false;
        }
    }
}
