/*
 * Resets a capacity-license context to empty, and the command is enabled only while there is
 * something to clear. Execution asks for confirmation when selected devices would be lost. It then
 * empties the device lists, highlighted items, EID history and details, the EID text, the change
 * source and the warning.
 */
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class ClearAllCmscCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }

            RegisterCapacityMaxLicenseContext capacityMaxLicenseContext = paras[0] as RegisterCapacityMaxLicenseContext;
            if (capacityMaxLicenseContext == null)
            {
                return false;
            }

            // The command is disabled only when all four are empty: no available devices, no
            // selected devices, no EID details and no EID text. Any one of them enables Clear All.
            if (!capacityMaxLicenseContext.AvailableDevices.Any() && !capacityMaxLicenseContext.SelectedDevices.Any() && !capacityMaxLicenseContext.EIDDetails.Any() && string.IsNullOrEmpty(capacityMaxLicenseContext.EIDString))
            {
                return false;
            }
            
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return null;
            }

            RegisterCapacityMaxLicenseContext capacityMaxLicenseContext = paras[0] as RegisterCapacityMaxLicenseContext;
            if (capacityMaxLicenseContext == null)
            {
                return null;
            }

            // Confirmation is asked only when selected devices exist; with none selected the
            // context is cleared without a prompt, and declining returns with nothing changed.
            if (capacityMaxLicenseContext.SelectedDevices.Any())
            {
                if (!InteractionFactory.GetInstance().ShowConfirmationDialog(Resources.Licenses_Warning_ClearAll, Resources.RMC_Confirmation))
                {
                    return null;
                }
            }

            // Highlighted items are cleared before the device lists, so neither holds items that
            // are gone from both lists.
            capacityMaxLicenseContext.SelectedListBoxSelctedItems.Clear();
            capacityMaxLicenseContext.AvailableListBoxSelectedItems.Clear();

            capacityMaxLicenseContext.AvailableDevices.Clear();
            capacityMaxLicenseContext.SelectedDevices.Clear();
            capacityMaxLicenseContext.EIDHistory.Clear();
            capacityMaxLicenseContext.EIDDetails.Clear();
            capacityMaxLicenseContext.SelectChangeSource = null;
            capacityMaxLicenseContext.EIDString = string.Empty;
            capacityMaxLicenseContext.NoDeviceWarning = string.Empty;
            return null;
        }
    }
}
