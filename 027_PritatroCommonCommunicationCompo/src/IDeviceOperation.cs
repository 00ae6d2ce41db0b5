/*
 * Declares the work a caller runs on one connected device, each call naming the device by the
 * DeviceInfo that discovery listed. OpenSession starts the work and returns a session number, and
 * CloseSession ends it, passing pendingDeploy on to the device.
 */
using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.Parameters;

namespace Pritatro.Common.Communication.Component
{
    /// <summary>
    /// Operations on a connected device, inside a session opened by OpenSession.
    /// </summary>
    public interface IDeviceOperation
    {
        /// <summary>
        /// The simulated implementation first initialises the radio with this operation and its own
        /// progress reporting, then returns the radio's OpenSession result.
        /// </summary>
        ushort OpenSession(DeviceInfo deviceInfo, RadioOperation operation, SessionParameter sessionParameter);

        void CloseSession(DeviceInfo deviceInfo, bool pendingDeploy);

        ExtendedDeviceInfo ReadExtendedDeviceInfo(DeviceInfo deviceInfo);

        PbaObject ReadDevice(DeviceInfo deviceInfo, PbaObject referencePba, List<ushort> skippedIshTypes);

        void WriteDevice(DeviceInfo deviceInfo, PbaObject pbaObject);

        void UpdateDevice(DeviceInfo deviceInfo, PbaObject pbaObject, bool hostedDepotOperation);

        PasswordStatus ValidateLocalPassword(DeviceInfo deviceInfo, string password);

        /// <summary>
        /// The simulated implementation takes the software version and serial number from
        /// deviceInfo and passes them on with exchangeData and the feature ids.
        /// </summary>
        void EnableFxFeature(DeviceInfo deviceInfo, string exchangeData, List<byte[]> featureIDs);

        void EnableFeatures(DeviceInfo deviceInfo, FileItem capabilityFile);

        string ReadHashInputAndValidate(DeviceInfo deviceInfo, PbaObject validatePba, List<DataBlockItem> blockList);

        byte QueryRadioUpdateStatus(DeviceInfo deviceInfo);
    }
}
