/*
 * Rebuilds the available-device list of a capacity-license context from the EID details currently
 * ticked, using a mode passed as the second argument. It then sets or clears the no-device warning
 * to match. It does nothing once any device has been selected, so filtering never discards a
 * selection.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Linq;

    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.LocalService;

    /// <summary>
    /// Command Method: filter availableCMSC.
    /// </summary>
    internal class FilterAvailableCmscCommand : CommandBase
    {
        /// <summary>
        /// Execute command.
        /// </summary>
        /// <param name="paras">RegisterCapacityMaxLicenseContext.</param>
        /// <returns>null.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length < 2)
            {
                return null;
            }

            int mode = (int)paras[1];

            RegisterCapacityMaxLicenseContext registerCapacity = paras[0] as RegisterCapacityMaxLicenseContext;

            if (registerCapacity == null)
            {
                return null;
            }

            if (registerCapacity.SelectedDevices.Any())
            {
                return null;
            }

            // Ticked EIDs are collected before the lists are cleared. When none are ticked, the
            // lists stay empty and the warning is cleared rather than set.
            var eidList = registerCapacity.EIDDetails.Cast<EIDDetail>()
                .Where(eidDetail => eidDetail.IsSelected).ToList();

            registerCapacity.SelectedListBoxSelctedItems.Clear();
            registerCapacity.AvailableListBoxSelectedItems.Clear();
            registerCapacity.AvailableDevices.Clear();
            registerCapacity.SelectedDevices.Clear();

            if (!eidList.Any())
            {
                registerCapacity.NoDeviceWarning = string.Empty;
                return null;
            }

            // The service fills AvailableDevices in place for the selected group; an empty result
            // after this call is what raises the no-available-radio warning.
            LocalService.GetAvailableCMSCDevices(registerCapacity.AvailableDevices, registerCapacity.SelectedDevices, registerCapacity.SelectedGroup.ID, eidList, mode);
            if (!registerCapacity.AvailableDevices.Any())
            {
                registerCapacity.NoDeviceWarning = Resources.Licenses_No_Available_Radio;
            }
            else
            {
                registerCapacity.NoDeviceWarning = string.Empty;
            }

            return null;
        }
    }
}
