/*
 * Checks on the server that the working codeplug's firmware-codeplug pair resolves to a PCR pair
 * whose firmware and codeplug packages are both PCR packages, and throws a mismatch error
 * otherwise.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.Radio.PCR {
	class PcrCloudFirmwareValidator : PcrFirmwareValidatorBase {
		public PcrCloudFirmwareValidator(IServerAccessorProvider serverAccessorProvider, MatrixCodeplug radioWorkingCodeplug) : base(serverAccessorProvider, radioWorkingCodeplug) {
		}

		public override void Validate() {
			// The as cast yields null both for a missing package and for one of another type, so
			// either case ends in the mismatch error.
			PCRFirmwareCodeplugPair pcrFirmwareCodeplugPair = _serverAccessor.GetPackage(_radioWorkingCodeplug.FirmwareCodeplugPairUuid.Value) as PCRFirmwareCodeplugPair;
			if (pcrFirmwareCodeplugPair == null)
				throw new LegacyCommonException(CommonErrorCode.PCRFirmwareCodeplugMisMatched);
			PCRPackage pcrFirmware = _serverAccessor.GetPackage(pcrFirmwareCodeplugPair.FirmwareUuid.Value) as PCRPackage;
			PCRPackage pcrCodeplug = _serverAccessor.GetPackage(pcrFirmwareCodeplugPair.CodeplugUuid.Value) as PCRPackage;
			// Either half failing throws the same error code as a bad pair.
			if (pcrFirmware == null || pcrCodeplug == null)
				throw new LegacyCommonException(CommonErrorCode.PCRFirmwareCodeplugMisMatched);
		}
	}
}
