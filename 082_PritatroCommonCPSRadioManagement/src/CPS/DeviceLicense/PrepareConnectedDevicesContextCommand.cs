/*
 * Returns the connected devices as UI models for the device-license screens, or fails with a
 * no-device error when none are connected. Conversion goes through an ISelectDeviceHandler, which
 * callers may inject and which otherwise defaults to SelectDeviceHandler.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceLicense
{
    using System.Linq;

    using LocalService;
    using ResourceRepository;
    using UIModels;
    using global::Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using global::Pritatro.CommonCPS.RadioManagement.SharedServices;
    using global::Pritatro.Common.Communication.CommonUtil;
    using global::Pritatro.Common.LegacyCustomException;
    using global::Pritatro.CommonCPS.RadioManagement.Global;

    public class PrepareConnectedDevicesContextCommand : CpsCommandBase
    {
        private readonly ISelectDeviceHandler _selectDeviceHandler;
        
        public PrepareConnectedDevicesContextCommand(ISelectDeviceHandler selectDeviceHandler = null)
        {
            this._selectDeviceHandler = selectDeviceHandler ?? new SelectDeviceHandler();
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            return this.GetDevices();
        }

        public override bool CanExecute(params object[] paras)
        {
            // No logic here now.
            return true;
        }

        private ObservableCollectionFast<DeviceUiModel> GetDevices()
        {
            var devicesConnected = CommunicationClient.ListConnectedDevices();
            // A null list and an empty list are handled the same way: the command ends with an
            // exception rather than returning an empty collection.
            if (devicesConnected == null || !devicesConnected.Any())
            {
                throw new Cps2Exception(Cps2ErrorCodes.RM_ERROR_2007_NO_DEVICE_CONNECTED, "devices");
            }

            // The default handler skips null entries and takes each IP address from the device's
            // connection info.
            return this._selectDeviceHandler.ConvertToDeviceUiModel(devicesConnected);
        }
    }
}
