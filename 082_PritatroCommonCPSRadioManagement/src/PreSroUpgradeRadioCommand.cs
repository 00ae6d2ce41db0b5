/*
 * Starts the SRO flow in UpgradeFirmware mode, offering every connected device except those in
 * bootloader mode; if none remain, the base reports NoRadioDetected. CanExecute passes a mode
 * value to the base, so it always returns true.
 */
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PreSroUpgradeRadioCommand : PreSroCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return base.CanExecute(SROOperationMode.UpgradeFirmware);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            return base.ExecuteCmd(SROOperationMode.UpgradeFirmware);
        }

        protected override List<SRODeviceItem> ListConnectedDevices()
        {
            var devices = base.ListConnectedDevices();
            return devices.FindAll(s => s.ConnectionMode != SROConnectionMode.Bootloader);
        }
    }
}
