/*
 * Opens the dialog for querying which devices are registered to an EID. ExecuteCmd ignores its
 * parameters and hands the interaction service a new context with empty collections and strings,
 * so each dialog starts blank, then returns true.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceLicense
{
    public class ShowViewRegisteredDevicesCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            // A new context is built on each run, so no EID details, serial numbers or history
            // carry over from an earlier dialog.
            var cpsViewRegisteredDevicesContext = new CpsViewRegisteredDevicesContext
            {
                EIDDetails = new ObservableCollection<EIDDetail>(),
                EidString = string.Empty,
                RegisteredSerialNumbers = new ObservableCollectionFast<CpsDeviceLicenseStatus>(),
                CaptionFeatureName = string.Empty,
                EidHistory = new List<string>()
            };

            this.CpsInternalInstances.Interaction.ShowCpsQueryEidDevicesDialog(cpsViewRegisteredDevicesContext);

            return true;
        }
    }
}
