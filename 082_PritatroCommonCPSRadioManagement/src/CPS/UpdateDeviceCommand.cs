/*
 * Runs a radio feature update and first checks the device against the update data. ValidateDevice
 * registers the PBA data for the device under an id, applies two model-specific checks that can
 * throw, runs the general validation by that id and then removes the data. Preserve passes the
 * actual upgrade to FeatureOperations.UpgradeRadio.
 */
using System;
using Pritatro.Common.LogUtility;
using PerformanceMeasurement = Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    using BL.Utility;
    using global::Pritatro.Common.LegacyCustomException;
    using CommonBase.Utility;

    using global::Pritatro.Common.Communication.CommonUtil;
    using global::Pritatro.Common.Communication.Pba;
    using global::Pritatro.CommonCPS.Server.EntityModel;
    using global::Pritatro.CommonCPS.RadioManagement.Global;

    internal class UpdateDeviceCommand : UpdateCommandBase
    {
        public override PerformanceMeasurement.OperationType OpType { get; } = PerformanceMeasurement.OperationType.CPS2_RADIO_FEATURE;

        public override UserOperationType UserOpType { get; } = UserOperationType.CpsUpdateRadioFeature;

        public UpdateDeviceCommand()
        {
            Title = Resources.CPS2_Update_Progress_Title;
            SuccessMessage = Resources.CPS2_Update_Successful;
        }

        protected override void ValidateDevice(PbaObject pba)
        {
            // The validation service and the later removal both use this returned id to find the
            // data, so removal must come after validation.
            var xpbaId = CpsInternalInstances.CpsOperation.AddXpbaData(DeviceInfo, pba);

            // checking un-support operation: upgrade PCR(Matrix) radio firmware.
            if (RuntimeInfo.OperationMode == OperationMode.CPS && 
                DeviceInfo is PCRDeviceInfo && 
                DeviceInfo.Family == ProductFamily.PCR && 
                RuntimeInfo.PACIdentifier == PACIdentifier.Unspecified)
            {
                // The Matrix check applies only in CPS mode, to a PCR-family PCRDeviceInfo with no
                // PAC identifier. A null pba gives PsdtPair null update data.
                var psdtData = new PsdtPair(pba?.UpdateData);
                new MatrixRepeaterUpgradeVerifier().VerifyForCps(DeviceInfo.Family, DeviceInfo.SoftwareVersion, psdtData);
            }

            // check whether the Korean Analog feature is ACTIVE, otherwise should raise error 2419
            if (!IsRajang() && IsASRegion() && CpsInternalInstances.CpsValidationService.IsNonKoreaAnalogFeatureInactive() && CpsInternalInstances.FeatureOperations.CheckAnalogChannelExistence(DeviceInfo, pba))
            {
                // This is reached only when IsRajang is false, the region is 4, the validation
                // service reports the analog feature inactive and the update data holds an analog
                // channel. The checks are ordered so the channel scan runs last. The error carries
                // the serial number.
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.ANALOG_CHANNEL_EXISTENCE_ERROR, DeviceInfo.SerialNumber);
            }

            CpsInternalInstances.CpsValidationService.ValidateDevice(xpbaId);

            CpsInternalInstances.CpsOperation.RemoveXpbaData(xpbaId);
        }

        /// <summary>
        /// Region 4 is treated as the AS region; a non-PCR DeviceInfo is never treated as AS.
        /// </summary>
        private bool IsASRegion() => (DeviceInfo as PCRDeviceInfo)?.Region == 4;
        /// <summary>
        /// This is true only for a PCRDeviceInfo whose model number starts with "H06"; any other
        /// DeviceInfo gives false.
        /// </summary>
        private bool IsRajang() => (DeviceInfo as PCRDeviceInfo)?.ModelNumber.StartsWith("H06") == true;

        protected override RadioUpgradeResult Preserve(global::System.Collections.Generic.KeyValuePair<DeviceInfo, PbaObject> sourceCodeplug, Package package)
        {
            return CpsInternalInstances.FeatureOperations.UpgradeRadio(sourceCodeplug, package);
        }
    }
}
