namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    using System.Collections.Generic;
    using System.Linq;
    using global::Pritatro.Common.LegacyCustomException;
    using CommonBase.Utility;
    using InteractionHelper;
    using SharedServices;
    using UIModels;
    using ResourceRepository;
    using global::Pritatro.Common.Communication.CommonUtil;
    using global::Pritatro.Common.CustomException;

    /// <summary>
    /// The SelectDeviceHandler Class.
    /// </summary>
    public class SelectDeviceHandler : ISelectDeviceHandler
    {
        /// <summary>
        /// Shows the device selection dialog; taken from InteractionFactory when none is injected.
        /// </summary>
        private readonly IInteraction _interaction;

        /// <summary>
        /// Initializes a new instance of the SelectDeviceHandler class.
        /// </summary>
        /// <param name="interaction">Defines the interaction for dependency injection.</param>
        public SelectDeviceHandler(IInteraction interaction = null)
        {
            this._interaction = interaction ?? InteractionFactory.GetInstance();
        }

        /// <summary>
        /// To convert the common device information and get the device UI model.
        /// </summary>
        /// <param name="devices">Defines the parameter for device.</param>
        /// <returns>Return parameter for get the device UI model</returns>
        public ObservableCollectionFast<DeviceUiModel> ConvertToDeviceUiModel(IList<DeviceInfo> devices)
        {
            if (devices == null)
            {
                // A null list is a parameter error, while an empty list yields an empty
                // collection.
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.INVALID_PARAMETER_ERROR, "devices");
            }

            var devicesSource = new ObservableCollectionFast<DeviceUiModel>();
            // Null entries are skipped rather than rejected; d.ConnectionInfo must be non-null or
            // the initializer throws.
            foreach (var d in from d in devices where d != null select d)
            {
                devicesSource.Add(
                    new DeviceUiModel()
                        {
                            Device = d,
                            ModelNumber = d.ModelNumber,
                            SerialNumber = d.SerialNumber,
                            IpAddress = d.ConnectionInfo.UniqueAddress
                        });
            }

            return devicesSource;
        }

        /// <summary>
        /// To get the device based on the user operation.
        /// </summary>
        /// <param name="operation">Defines the parameter for user operation.</param>
        /// <returns>Return parameters to get device</returns>
        public DeviceInfo GetDevice(UserOperationType operation)
        {
            // A null result and an empty list are both reported as no device connected.
            var devicesConnected = CommunicationClient.ListConnectedDevices();
            if (devicesConnected == null || !devicesConnected.Any())
            {
                throw new Cps2Exception(Cps2ErrorCodes.RM_ERROR_2007_NO_DEVICE_CONNECTED, "devices");
            }

            // A single connected radio is returned without showing the dialog, so the user is
            // asked only when there is a choice.
            if (devicesConnected.Count == 1)
            {
                return devicesConnected[0];
            }

            // Returns null when the user cancels the dialog.
            return this.ShowSelectionWindow(devicesConnected, operation);
        }

        /// <summary>
        /// To get the cloned device.
        /// </summary>
        /// <param name="archiveDevice">Defines the parameter for archive device.</param>
        /// <returns>Return parameter to get the device</returns>
        public DeviceInfo GetCloneDevice(DeviceInfo archiveDevice)
        {
            // Clone targets must share the archive's model number but not its serial number, so
            // the source radio itself is never offered.
            var devicesConnected = CommunicationClient.ListConnectedDevices()?.Where(
                    d => d.ModelNumber == archiveDevice.ModelNumber
                    && d.SerialNumber != archiveDevice.SerialNumber).ToList();
            if (devicesConnected == null || !devicesConnected.Any())
            {
                // Reached both when nothing is connected and when no other radio of the same model
                // is connected.
                throw new Cps2Exception(Cps2ErrorCodes.DEVICE_NOT_MATCHED, "devices");
            }

            // The dialog is shown even for a single match, unlike GetDevice.
            return ShowSelectionWindow(devicesConnected, UserOperationType.CpsClonePc);
        }

        /// <summary>
        /// To show the selection window.
        /// <param name="devices">Defines the parameter for devices.</param>
        /// <param name="operation">Defines the parameter for user operation.</param>
        /// <param name="context">Defines the parameter for context.</param>
        /// </summary>
        /// <returns>Return parameter to show the selection window.</returns>
        public DeviceInfo ShowSelectionWindow(IList<DeviceInfo> devices, UserOperationType operation, SelectDeviceContext context = null)
        {
            // A caller-supplied context is used as is, so its Title, Operation and Devices take
            // precedence over the parameters.
            context = context ?? new SelectDeviceContext
            {
                Title = Resources.RMC_CPS_Connected_Devices_Title,
                Operation = operation,
                Devices = this.ConvertToDeviceUiModel(devices)
            };
            this._interaction.ShowSelectDeviceDialog(context);

            if (!context.IsCancelled)
                return context.SelectedDevices.SingleOrDefault()?.Device;

            return null;
        }
    }
}
