/*
 * Moves the devices highlighted in the selected list of a capacity-license context out of that
 * list. Each one returns to the available list only when it belongs to the selected group. The
 * no-device warning is cleared once any device is available.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Collections.Generic;
    using System.Linq;
    using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    /// <summary>
    /// Command Method: move selected radios to AvailableRadios
    /// </summary>
    internal class RemoveSelectedControllerCommand : CommandBase
    {
        /// <summary>
        /// Execute command
        /// </summary>
        /// <param name="paras">RegisterCapacityMaxLicenseContext and bool isSubscriber(true:from subscriber, false:from controller Subscriber)</param>
        /// <returns>null</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return null;
            }

            bool isSubscriber = (bool)paras[1];
            RegisterCapacityMaxLicenseContext registerCapacity = paras[0] as RegisterCapacityMaxLicenseContext;
            if (registerCapacity == null)
            {
                return null;
            }

            List<RadioBase> selectedRadios = registerCapacity.SelectedListBoxSelctedItems.ToList();

            foreach (var item in selectedRadios)
            {
                // A group with no ID accepts every device. Otherwise a device from a different
                // group, such as group 5 while group 3 is selected, leaves the selected list
                // without reappearing in the available one.
                if (!registerCapacity.SelectedGroup.ID.HasValue || registerCapacity.SelectedGroup.ID == item.CurentGroupID)
                {
                    registerCapacity.AvailableDevices.Add(item);
                }

                registerCapacity.SelectedDevices.Remove(item);
            }

            // The warning is only cleared here, never set.
            if (registerCapacity.AvailableDevices.Any())
            {
                registerCapacity.NoDeviceWarning = string.Empty;
            }

            return null;
        }
    }
}
