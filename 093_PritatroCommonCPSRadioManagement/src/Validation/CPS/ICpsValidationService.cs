/*
 * Declares the checks that compare a connected device with an archive. Some take the archive by
 * its Guid and others as a DeviceInfo together with the connected devices. Results come back as a
 * bool, a LicenseAndFwValidationResult, or the matched device with an out Exception.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using ProductFamily = Pritatro.Common.Communication.CommonUtil.ProductFamily;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS
{
    /// <summary>
    /// The desktop program's checks of a connected device against an archive: model, serial
    /// number, product family, licenses and firmware.
    /// </summary>
    public interface ICpsValidationService
    {
        void ValidateDevice(Guid archiveGuid);

        bool ValidateSerialNumber(string deviceSerialNumber);

        /// <summary>
        /// The device's and the archive's feature lists are both passed in, so the comparison needs
        /// no lookup by archive Guid.
        /// </summary>
        LicenseAndFwValidationResult ValidateLicenseAndFwForProgramingDevice(IList<RadioFeature> deviceLicneses, IList<RadioFeature> archiveLicneses, DeviceInfo device);

        LicenseAndFwValidationResult ValidateLicenseAndFwForActivation(string activatedFeatureName, DeviceInfo device);

        IList<string> GetIgnoredLicensesForValidation();

        /// <summary>
        /// The exception is handed back through an out parameter rather than thrown, so the caller
        /// decides how to report it.
        /// </summary>
        DeviceInfo FilterMatchedDevice(IList<DeviceInfo> connectedDevices, DeviceInfo archiveDevice, UserOperationType programType, out Exception exception);

        /// <summary>
        /// Besides the bool, gives a question text for the user through questionMessage.
        /// </summary>
        bool VerifyDeviceForBackward(DeviceInfo connectedDevice, DeviceInfo archiveDevice, UserOperationType programType, out string questionMessage);

        /// <summary>
        /// This overload takes the product family directly; the next one takes an archive by Guid
        /// instead. In both, the operation type is optional and defaults to null.
        /// </summary>
        void ValidateProductFamily(ProductFamily productFamily, UserOperationType? operationType = default);

        void ValidateProductFamily(Guid archiveGuid, UserOperationType? operationType = default);

        void ValidateKoreaAnalogFeatureRelatedConstraints(ProgramDeviceContext context);

        bool IsNonKoreaAnalogFeatureInactive();
    }
}
