/*
 * Opens, checks and closes the connection to a radio and keeps the connected device for the other
 * handlers. FilterAndConnectDevice is the main path: it narrows the available devices to the one
 * that matches the archive and attaches pre-shared keys. It then connects to read radio
 * information, checks the match again against the connected device, and may ask the user to
 * confirm a backward-operation warning. The same BackgroundWorkerCcc is passed to the
 * communication client on every connect. VerifyDeviceStaysConnected lets later steps confirm that
 * the radio is still listed with the same serial number and address.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using RFResourceRepository;
using System.Threading;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    internal class ConnectHandler : IConnectHandler
    {
        /// <summary>
        /// The same key is used both to read the dialog visibility setting and to open the
        /// confirmation dialog.
        /// </summary>
        private const UserOperationType BackwardOperation = UserOperationType.UpgradeRadio;

        private readonly ICpsInternalInstances _cpsInternalInstances;
        private readonly IEltazoHandlerProvider _eltazoHandlerProvider;


        /// <summary>
        /// Assigned only by OpenConnection; CloseConnection closes this device but does not clear
        /// the property.
        /// </summary>
        public DeviceInfo ConnectedDevice { get; private set; }

        public BackgroundWorker BackgroundWorkerCcc { get; } = new BackgroundWorker();

        public ConnectHandler(ICpsInternalInstances cpsInternalInstances, IEltazoHandlerProvider eltazoHandlerProvider)
        {
            _cpsInternalInstances = cpsInternalInstances;
            _eltazoHandlerProvider = eltazoHandlerProvider;
        }

        /// <summary>
        /// Create connection based on information given in DeviceInfo.
        /// </summary>
        /// <param name="device">Device Info</param>
        /// <returns>Connected device</returns>
        public DeviceInfo OpenConnection(DeviceInfo device, RadioOperation radioOperation)
        {
            ConnectedDevice = CommunicationClient.OpenConnection(device, radioOperation, BackgroundWorkerCcc);
            return ConnectedDevice;
        }

        /// <summary>
        /// Release a communication channel
        /// </summary>
        public void CloseConnection()
        {
            CommunicationClient.CloseConnection(ConnectedDevice);
        }

        /// <summary>
        /// Polls the connected-device list for the serial number up to seven times, sleeping three
        /// seconds after every check, including the one that finds the device. A missing serial
        /// number returns at once. A device that never appears costs about 21 seconds, and the
        /// method then returns without any error.
        /// </summary>
        public void WaitForDeviceGetsConnected(DeviceInfo device)
        {
            if (string.IsNullOrEmpty(device?.SerialNumber))
            {
                return;
            }

            int loopCountsLeft = 7;
            do
            {
                bool deviceConnected = CommunicationClient.ListConnectedDevices()
                    .Any(c => string.Equals(c.SerialNumber, device.SerialNumber, System.StringComparison.Ordinal));

                Thread.Sleep(3000);

                if (deviceConnected)
                {
                    break;
                }
            } while (--loopCountsLeft > 0);
        }

        /// <summary>
        /// The checks stop at the first failure: an unsupported serial number returns false before
        /// the family check or the password prompt runs.
        /// </summary>
        public bool ValidateDevice(DeviceInfo connectedDevice, UserOperationType userOpType, PasswordContext passwordContext)
        {
            //Validate that the model number is supported.
            if (!_cpsInternalInstances.CpsValidationService.ValidateSerialNumber(connectedDevice.SerialNumber))
            {
                return false;
            }

            _cpsInternalInstances.CpsValidationService.ValidateProductFamily(connectedDevice.Family, userOpType);

            if (!_cpsInternalInstances.PasswordValidator.ValidatePassword(passwordContext, _cpsInternalInstances.ProgressBarService))
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Builds one AuthenticationInfo that holds every pre-shared key under its id and replaces
        /// the device's authentication list with it. If the key provider fails type initialization,
        /// the exception goes to ExceptionService and the key list stays empty. Two keys with the
        /// same id make Dictionary.Add throw ArgumentException.
        /// </summary>
        public void CreateAuthInfo(DeviceInfo device)
        {
            AuthenticationInfo authInfo = new AuthenticationInfo();
            List<LocalPreSharedKey> keys = new List<LocalPreSharedKey>();

            try
            {
                keys = _eltazoHandlerProvider.Instance.GetKeys();
            }
            catch (System.TypeInitializationException exp)
            {
                ExceptionService.Receive(exp, false, false);
            }

            Dictionary<string, string> preSharedKey = new Dictionary<string, string>();
            foreach (LocalPreSharedKey key in keys)
            {
                preSharedKey.Add(key.Id, key.Key);
            }

            authInfo.PreSharedKeys = preSharedKey;

            // Keys are attached only when the device has connection info; otherwise the
            // AuthenticationInfo just built is discarded.
            if (device?.ConnectionInfo != null)
            {
                device.ConnectionInfo.AuthInfoList = new List<AuthenticationInfo> { authInfo };
            }
        }

        public bool FilterAndConnectDevice(IList<DeviceInfo> availableDevices, DeviceInfo archiveDevice, UserOperationType userOpType, out DeviceInfo matchedDevice)
        {
            var matchedDevices = _cpsInternalInstances.CpsValidationService.FilterMatchedDevice(availableDevices, archiveDevice, userOpType, out System.Exception exception);

            // Keys are attached to whatever device the filter returned, even when the filter
            // reported an exception, which is thrown right after.
            CreateAuthInfo(matchedDevices);

            if (exception != null)
            {
                throw exception;
            }

            // The out value is assigned only here. If either filter reports an exception the
            // method throws, and the caller receives no device.
            matchedDevice = OpenConnection(matchedDevices, RadioOperation.ReadRadioInfo);

            // The second filter checks the device as the open connection returned it, not the one
            // that was listed before connecting.
            matchedDevices = _cpsInternalInstances.CpsValidationService.FilterMatchedDevice(new List<DeviceInfo>() { matchedDevice }, archiveDevice, userOpType, out exception);
            if (exception != null)
            {
                throw exception;
            }

            // The warning appears only when its dialog is enabled and the validation service
            // reports a backward case. Declining returns false, and the connection opened above
            // stays open.
            if (DialogVisibility.GetDialogVisibilitySetting(BackwardOperation)
                && _cpsInternalInstances.CpsValidationService.VerifyDeviceForBackward(matchedDevices, archiveDevice, userOpType, out string content))
            {
                if (!_cpsInternalInstances.Interaction.ShowCustomizedConfirmationDialog(
                    new CustomizedConfirmationContext() { Content = content, Operation = BackwardOperation, ShowDontShowAgainOption = true }))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Never returns false. A null device or blank serial number throws a null-reference error,
        /// and a device no longer listed with the same serial number and unique address throws a
        /// device-disconnected error.
        /// </summary>
        public bool VerifyDeviceStaysConnected(DeviceInfo connectedDevice)
        {
            if (connectedDevice == null || string.IsNullOrEmpty(connectedDevice.SerialNumber))
            {
                throw CpsCommonErrorWrapFactory.Create(
                        Pritatro.Common.LegacyCustomException.CommonErrorCode.ObjectNullReference, nameof(connectedDevice));
            }

            var listConnectedDevices = CommunicationClient.ListConnectedDevices();
            if (listConnectedDevices != null
                && listConnectedDevices.Any(d => d.SerialNumber == connectedDevice.SerialNumber && string.Equals(d.ConnectionInfo?.UniqueAddress, connectedDevice.ConnectionInfo?.UniqueAddress, System.StringComparison.Ordinal)))
            {
                return true;
            }

            throw new Pritatro.Common.LegacyCustomException.Cps2Exception(Pritatro.Common.LegacyCustomException.Cps2ErrorCodes.DeviceDisconnected, connectedDevice.SerialNumber);
        }
    }
}
