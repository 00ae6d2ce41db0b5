/*
 * Starts license installation. It builds an InstallLicense selection context from the devices not
 * in bootloader mode and passes it to the PrepareRegisterRadioLicense command instead of showing
 * the base dialog.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PreSroLicenseRadioCommand : PreSroCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            SROSelectRadioContext context = this.GenerateSROSelectRadioContext(SROOperationMode.InstallLicense);
            // A null context from a refused precheck, or no devices, returns false.
            if (context?.Devices != null && context.Devices.Any())
            {
                // Clears the single-device preselection made while the context was built, so the
                // license step starts with nothing selected.
                context.SelectedDevices.Clear();
                CommandHandlerFactory.GetCommandHandlerInstance().PrepareRegisterRadioLicense.Execute(context);
                return true;
            }
            return false;
        }

        protected override List<SRODeviceItem> ListConnectedDevices()
        {
            var devices = base.ListConnectedDevices();
            return devices.FindAll(s => s.ConnectionMode != SROConnectionMode.Bootloader);
        }
    }
}
