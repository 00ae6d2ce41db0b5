/*
 * Moves the devices highlighted in the available list of a capacity-license context into its
 * selected list, one by one.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Collections.Generic;
    using System.Linq;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    /// <summary>
    /// Command Method: use to move selected radios to SelectedRadios
    /// </summary>
    internal class AddSelectedControllerCommand : CommandBase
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

            // The highlighted items are copied to a list first, so the loop does not enumerate a
            // selection that may change as devices leave the available list.
            List<RadioBase> selectedRadios = registerCapacity.AvailableListBoxSelectedItems.ToList();

            foreach (var item in selectedRadios)
            {
                // Each device is added to the selected list before it is removed from the
                // available one, so it is always in one list or the other.
                registerCapacity.SelectedDevices.Add(item);
                registerCapacity.AvailableDevices.Remove(item);
            }

            return null;
        }
    }
}
