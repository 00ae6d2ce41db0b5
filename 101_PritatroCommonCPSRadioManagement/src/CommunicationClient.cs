using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Constants = Pritatro.CommonCPS.RadioManagement.Global.Constants;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Client side help class for communicating with client side CommunicationService
    /// </summary>
    public static class CommunicationClient
    {
        /// <summary>
        /// The service instance that instantiates the Communication Service
        /// </summary>
        private static ICommunicationService _service;

        /// <summary>
        /// Gets or sets the Communication Service that will be used to execute the Communication Service methods
        /// </summary>
        /// <value>
        /// The Communication Service.
        /// </value>
        /// <exception cref="System.InvalidOperationException">_service</exception>
        public static ICommunicationService Service
        {
            // Every wrapper in this class reaches the service through this getter, so any call
            // made before a service is assigned throws InvalidOperationException instead of a null
            // reference error.
            get
            {
                if (_service == null)
                    throw new InvalidOperationException("_service");
                return _service;
            }
            set
            {
                // Assigning null is accepted here; the next access through the getter then throws.
                _service = value;
            }
        }

        /// <summary>
        /// Establishes the channel to be used to execute the ListConnectedDevices method inside the Communication Service instance
        /// </summary>
        /// <returns>Returns a collection of Devices connected to the computer. Returns an empty collection if no devices are found</returns>
        public static IList<DeviceInfo> ListConnectedDevices()
        {
            // Returned as the service gives it; by the contract above an absence of radios yields
            // an empty collection rather than null.
            var devices = Service.ListConnectedDevices();
            return devices;
        }

        /// <summary>
        /// Prepare the radio for communication.
        /// </summary>
        /// <param name="deviceInfo">A structure identifying the station to open a communication channel with</param>
        /// <param name="op">
        /// Identify an operation. This information can be used by the drive to decide internally how to communicate with the radio.
        /// For instance, some Transit models may not support updating the codeplug PBA after a firmware update until a power cycle. With
        /// this link layer, the update can be transparent to the user and CPS can decide to power cycle the device if it is the right radio.
        /// Line layer will silently handle this.
        /// </param>
        /// <param name="bgWorker">A backgroundworker that can be canceled</param>
        /// <param name="getExtendedDeviceInfo">A flag indicating whether to read extended device info or not</param>
        /// <returns>A DTO containing the device information (full population is not strictly enforced)</returns>
        public static DeviceInfo OpenConnection(DeviceInfo deviceInfo, RadioOperation op, BackgroundWorker bgWorker, bool getExtendedDeviceInfo = true)
        {
            // The result comes from the service and is not written back into the passed
            // deviceInfo, so callers should keep using the returned object.
            DeviceInfo deviceInfoResult = Service.OpenConnection(deviceInfo, op, bgWorker, getExtendedDeviceInfo);
            return deviceInfoResult;
        }
        
        /// <summary>
        /// change CPS operation would cost a lot of time when writing different categories of blocks, CPS application should call this interface in the begining of each block writing, in order to calculate the progress bar accurately 
        /// </summary>
        public static ushort ResetSessionType(DeviceInfo deviceInfo, RadioOperation opType)
        {
            // Requires an opened connection: deviceInfo.ConnectionInfo is dereferenced for the
            // session ID, so a device that was never opened fails here before the service is
            // called.
            return Service.ResetSessionType(deviceInfo, opType, deviceInfo.ConnectionInfo.SessionID);
        }
        /// <summary>
        /// Prepare the radio for communication to populate extended device info.
        /// </summary>
        /// <param name="deviceInfo">A structure identifying the station to open a communication channel with</param>
        /// <returns>Extended DeviceInfo</returns>
        public static ExtendedDeviceInfo ReadExtendedDeviceInfo(DeviceInfo deviceInfo)
        {
            var deviceInfoResult = Service.ReadExtendedDeviceInfo(deviceInfo);
            return deviceInfoResult;
        }

        /// <summary>
        /// Reads the device.
        /// </summary>
        /// <param name="deviceInfo">The device information.</param>
        /// <param name="referencePba">The reference pba. The information of this PBA is used to optimize reading on some portable devices.</param>
        /// <returns>
        /// PbaObject - read from the device
        /// </returns>
        public static PbaObject ReadDevice(DeviceInfo deviceInfo, PbaObject referencePba = null, List<ushort> skippedIshTypes = null)
        {
            // Null for referencePba or skippedIshTypes is passed through unchanged and left to the
            // service to interpret.
            PbaObject pbaObject = Service.ReadDevice(deviceInfo, referencePba, skippedIshTypes);
            return pbaObject;
        }

        /// <summary>
        /// Returns the service's verdict on the password; no connection state is checked in this
        /// helper.
        /// </summary>
        public static PasswordStatus ValidateLocalPassword(DeviceInfo deviceInfo, string password)
        {
            return Service.ValidateLocalPassword(deviceInfo, password);
        }

        /// <summary>
        /// Writes the device.
        /// </summary>
        /// <param name="deviceInfo">A structure identifying the station to open a communication channel with</param>
        /// <param name="pbaObject">Represents the PBA to write</param>
        public static void WriteDevice(DeviceInfo deviceInfo, PbaObject pbaObject)
        {
            Service.WriteDevice(deviceInfo, pbaObject);
        }


        /// <summary>
        /// Delegates to the service's update path, which is distinct from WriteDevice above.
        /// </summary>
        public static void UpdateDevice(DeviceInfo deviceInfo, PbaObject pbaObject)
        {
            Service.UpdateDevice(deviceInfo, pbaObject);
        }


        /// <summary>
        /// Closes the connection.
        /// </summary>
        /// <param name="deviceInfo">A structure identifying the station to open a communication channel with</param>
        public static void CloseConnection(DeviceInfo deviceInfo, bool resetDevice = true)
        {
            // resetDevice defaults to true, so callers that only want to drop the channel must
            // pass false explicitly.
            Service.CloseConnection(deviceInfo, resetDevice);
        }

        /// <summary>
        /// Resets the device.
        /// </summary>
        /// <param name="deviceInfo">The device information.</param>
        /// <exception cref="System.InvalidOperationException">_service</exception>
        public static void ResetDevice(DeviceInfo deviceInfo)
        {
            // Only checks that a service has been assigned; no request is sent to the service from
            // this method.
            if (_service == null)
                throw new InvalidOperationException("_service");
        }

        /// <summary>
        /// The capability file overload below reaches a differently named service method,
        /// EnableDeviceFeatures, while this one calls EnableDeviceFeature.
        /// </summary>
        public static void EnableDeviceFeatures(DeviceInfo deviceInfo, string exchangeData, List<byte[]> featureIDs)
        {
            Service.EnableDeviceFeature(deviceInfo, exchangeData, featureIDs);
        }

        public static void EnableDeviceFeatures(DeviceInfo deviceInfo, FileItem capabilityFile)
        {
            Service.EnableDeviceFeatures(deviceInfo, capabilityFile);
        }

        public static string ReadHashInputAndValidate(DeviceInfo deviceInfo, PbaObject validatePba, List<DataBlockItem> blockList)
        {
            return Service.ReadHashInputAndValidate(deviceInfo, validatePba, blockList);
        }

        /// <summary>
        /// The status is typed by the Global Constants enum aliased at the top of this file.
        /// </summary>
        public static Constants.RadioUpdateStatus QueryRadioUpdateStatus(DeviceInfo deviceInfo)
        {
            return Service.QueryRadioUpdateStatus(deviceInfo);
        }
    }
}
