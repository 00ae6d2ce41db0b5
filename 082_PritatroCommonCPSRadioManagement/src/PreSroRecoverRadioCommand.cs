/*
 * Starts the SRO flow in RecoverRadio mode, offering only devices whose connection mode is Normal;
 * if none remain, the base reports NoRadioDetected. CanExecute passes a mode value to the base, so
 * it always returns true.
 */
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PreSroRecoverRadioCommand : PreSroCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return base.CanExecute(SROOperationMode.RecoverRadio);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            return base.ExecuteCmd(SROOperationMode.RecoverRadio);
        }

        protected override List<SRODeviceItem> ListConnectedDevices()
        {
            var devices = base.ListConnectedDevices();
            return devices.FindAll(s => s.ConnectionMode == SROConnectionMode.Normal);
        }
    }
}
