/*
 * Lists the connected radios, keeps only those for which the server returns features, and opens
 * the device-selection dialog for offline license activation. With a single radio, it selects that
 * radio, shows its available features and runs the prepare-activate command, whose false result
 * keeps the dialog closed. With several radios, the dialog opens on the registered-devices view.
 * If no radio remains after filtering, a Cps2Exception is thrown.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceLicense
{
    using Global;
    using InteractionHelper;
    using Pritatro.Common.Communication.CommonUtil;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.Common.LogUtility.PerformanceMeasurement;
    using ResourceRepository;
    using SharedServices;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using UIModels;

    /// <summary>
    /// Show CPS activate device license
    /// </summary>
    public class ShowCpsActivateDevicesCommand : CpsCommandBase, IOperationType
    {
        /// <summary>
        /// Converts DeviceInfo entries into UI models for the dialog.
        /// </summary>
        private readonly ISelectDeviceHandler _selectDeviceHandler;

        /// <summary>
        /// Gets the operation type.
        /// </summary>
        public OperationType OpType { get; } = OperationType.OfflineActivateLicenses;

        /// <summary>
        /// Gets the user operation type.
        /// </summary>
        public UserOperationType UserOpType { get; } = UserOperationType.OfflineActivateLicense;

        public ShowCpsActivateDevicesCommand(ISelectDeviceHandler selectDeviceHandler = null)
        {
            // When no handler is injected, a default SelectDeviceHandler is used.
            _selectDeviceHandler = selectDeviceHandler ?? new SelectDeviceHandler();
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            GetDevice();
            return null;
        }

        /// <summary>
        /// Check can execute command.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            // Always executable; the checks happen in GetDevice, which throws when no usable radio
            // exists.
            return true;
        }

        /// <summary>
        /// Gets a collection of radio to be selected to activate license.
        /// </summary>
        private void GetDevice()
        {
            // Get connected radio
            var deviceList = CommunicationClient.ListConnectedDevices();

            // check if a device have license
            deviceList = CheckDeviceLicenses(deviceList);

            // This covers both a null list and a list emptied by the license filter.
            if (deviceList == null || !deviceList.Any())
            {
                var message = string.Format(CultureInfo.InvariantCulture, "The {0} are invalid.", "devices");
                throw new Cps2Exception(PcrCps2ErrorCodes.PCR_CPS2_CPS2_DEVICE_LIST_INVALID, message);
            }

            // Set parameter for SelectCPSRadioLicenseControl
            var multipleDevicesConnected = deviceList.Count > 1;
            // This context is what the dialog receives. In the single-radio case it also goes to
            // the prepare command first.
            var activateRadioLicenseContext = new CpsActivateRadioLicenseContext
            {
                Title = Resources.CPS2_Activate_Device_Licenses_Title,
                Operation = UserOpType,
                Devices = _selectDeviceHandler.ConvertToDeviceUiModel(deviceList),
                MultipleDevicesConnected = multipleDevicesConnected
            };

            var continueProcess = true;
            if (multipleDevicesConnected)
            {
                // With several radios, no device is preselected and the prepare command is not run
                // here.
                activateRadioLicenseContext.ShowRegisteredDevices();
            }
            else
            {
                activateRadioLicenseContext.ShowAvailableFeatures();
                // The only device is selected so that the prepare command acts on it.
                activateRadioLicenseContext.Devices[0].IsSelected = true;

                // The command's result is cast to bool. False skips the selection dialog.
                continueProcess = (bool)CommandHandlerFactory.GetCommandHandlerInstance().PrepareActivateDeviceLicenseCommand.Execute(activateRadioLicenseContext);
            }

            if (continueProcess)
            {
                CpsInternalInstances.Interaction.ShowCpsSelectActivateDevicesDialog(activateRadioLicenseContext);
            }
        }

        /// <summary>
        /// Check if a radio already have license, if not will remove it from device list
        /// </summary>
        private IList<DeviceInfo> CheckDeviceLicenses(IList<DeviceInfo> deviceList)
        {
            // Each device costs one server call. A device is kept only when GetRadioFeatures
            // returns a non-null result, and the original order is preserved.
            IList<DeviceInfo> devices = new List<DeviceInfo>();
            foreach (var currentDevice in deviceList)
            {
                if (ServerAccessor.GetInstance().GetRadioFeatures(currentDevice.SerialNumber) != null)
                {
                    devices.Add(currentDevice);
                }
            }
            return devices;
        }
    }
}
