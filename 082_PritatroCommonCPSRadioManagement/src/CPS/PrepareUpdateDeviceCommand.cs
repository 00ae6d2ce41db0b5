/*
 * Prepares a radio feature update. The base preparation yields a device with its applicable
 * packages, and the chosen codeplug version is checked against the device's version. The update
 * itself is then run by the factory's UpdateDeviceCommand, and its result is returned. A downgrade
 * stops the command with CANNOT_DOWNGRADE_PACKAGE before any update starts.
 */
using System.Globalization;
using System.Windows;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using PerformanceMeasurement = Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    internal class PrepareUpdateDeviceCommand : PrepareUpdateCommandBase
    {
        public override PerformanceMeasurement.OperationType OpType { get; } = PerformanceMeasurement.OperationType.CPS2_RADIO_FEATURE;

        public override UserOperationType UserOpType { get; } = UserOperationType.CpsUpdateRadioFeature;

        public PrepareUpdateDeviceCommand()
        {
            Title = Resources.CPS2_Update_Firmware_Title;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var result = base.ExecuteCmd(paras);

            var device = result as DeviceUiModelIncludingApplicablePackages;
            if (device == null)
                return null; //user cancels the selection packageVersionView window

            // PreexecuteCmd prepare.
            ValidateUpdateSupported(device);
            // This runs only after validation has passed, so the update command is not executed
            // when the package compares lower than the device.
            return CommandHandlerFactory.GetCommandHandlerInstance().UpdateDeviceCommand.Execute(device);
        }

        private void ValidateUpdateSupported(DeviceUiModelIncludingApplicablePackages device)
        {
            // The device codeplug version is read as three two-character parts, so it needs at
            // least six characters; for example, "010203" becomes "01.02.03".
            var deviceVersion = new BLVersion(device.Device.CodeplugVersion.Substring(0, 2) + "." + device.Device.CodeplugVersion.Substring(2, 2) + "." + device.Device.CodeplugVersion.Substring(4, 2));
            var packageVersion = new BLVersion(device.SelectedCodeplug);
            // The package is refused only when it compares lower than the device version.
            if (packageVersion < deviceVersion)
            {
                var e = string.Format(CultureInfo.InvariantCulture, @"{0}: {1} < {2}: {3}",
                                    "packageVersion", packageVersion, "deviceVersion", deviceVersion);
                throw new Cps2Exception(Cps2ErrorCodes.CANNOT_DOWNGRADE_PACKAGE, e);
            }
        }
    }
}
