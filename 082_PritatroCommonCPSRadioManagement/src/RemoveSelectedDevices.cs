/*
 * Moves radios from the dialog's selected side back to the available side, with a delete-all flag
 * as the second argument. In single-radio mode, the first selected device returns to the available
 * radio context and the selected context is emptied. Otherwise, every selected device or just the
 * highlighted ones are removed. Each one is re-listed as available only if it fits the current
 * group.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Collections.Generic;
    using System.Linq;
    using CommonServiceLocator;
    using Pritatro.Common.CustomException;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.Controls;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;

    class RemoveSelectedDevices : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }

            var registerLicenseContext = paras[0] as RegisterRadioLicenseContext;

            if (registerLicenseContext == null)
            {
                return false;
            }

            // Delete-all is always enabled; a partial removal needs something highlighted in the
            // list for the active mode.
            if ((bool)paras[1] == false)
            {
                if (registerLicenseContext.IsSingleRadioOperation)
                {
                    if (!registerLicenseContext.SROSeletedRadioContext.SelectedDevices.Any())
                    {
                        return false;
                    }
                }
                else if (!registerLicenseContext.SelectedListBoxSelctedItems.Any())
                {
                    return false;
                }
            }


            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return null;
            }
            bool deleteall = (bool)paras[1];
            var registerLicenseContext = paras[0] as RegisterRadioLicenseContext;

            if (registerLicenseContext == null)
            {
                return null;
            }
            if (registerLicenseContext.IsSingleRadioOperation)
            {
                if (registerLicenseContext.SROAvailableRadioContext != null && registerLicenseContext.SROSeletedRadioContext != null)
                {
                    // Only the first selected device is moved back, and the single-radio selection
                    // then clears both of its collections.
                    var tempDevice = registerLicenseContext.SROSeletedRadioContext.SelectedDevices[0];
                    registerLicenseContext.SROAvailableRadioContext.Devices.Add(tempDevice);
                    registerLicenseContext.SROSeletedRadioContext.Devices.Clear();
                    registerLicenseContext.SROSeletedRadioContext.SelectedDevices.Clear();
                }
            }
            else
            {

                List<RadioBase> removedDevices;

                if (deleteall == true)
                {
                    // ToList copies the source, so removing items from SelectedDevices inside the
                    // loop does not change the list being enumerated.
                    removedDevices = registerLicenseContext.SelectedDevices.ToList();
                }
                else
                {
                    removedDevices = registerLicenseContext.SelectedListBoxSelctedItems.ToList();
                }

                foreach (var removedDevice in removedDevices)
                {
                    // A group without an ID accepts every device. Otherwise, for group 5 and a
                    // device in group 7, the device leaves the selection but is not shown as
                    // available.
                    if (!registerLicenseContext.SelectedGroup.ID.HasValue ||
                        registerLicenseContext.SelectedGroup.ID ==
                        removedDevice.CurentGroupID)
                    {
                        registerLicenseContext.AvailableDevices.Add(removedDevice);
                    }

                    registerLicenseContext.SelectedDevices.Remove(removedDevice);
                }
                // The warning is cleared once any radio is available; it is not set here when none
                // is.
                if (registerLicenseContext.AvailableDevices.Any())
                {
                    registerLicenseContext.NoDeviceWarning = string.Empty;
                }
            }
           

            return null;
        }
    }

}
