/*
 * Checks that the working codeplug's firmware–codeplug pairing on the server is complete. It loads
 * the pair package, then loads the firmware and codeplug packages by the pair's UUIDs, and then
 * confirms their files exist. Absent or wrongly typed packages give a data-missing error; absent
 * files give a file-missing error. Radios in the demo series may have an empty firmware sub list,
 * and their sub files are not checked. The codeplug file is checked for every radio.
 */
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.EntityModel;
using static Pritatro.Common.LegacyCustomException.CommonErrorCode;
using static Pritatro.CommonCPS.RadioManagement.SharedServices.ServiceUtility;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.Radio.PCR
{
    internal class PcrFirmwareValidator : PcrFirmwareValidatorBase
    {
        /// <summary>
        /// This is the ProductFamily value that marks a demo radio.
        /// </summary>
        private const int DemoRadioSeriesId = 8192;

        /// <summary>
        /// The radio is read only for its product family, to detect demo radios.
        /// </summary>
        private readonly Server.EntityModel.Radio _radio;

        public PcrFirmwareValidator(
            Pritatro.CommonCPS.RadioManagement.SharedServices.IServerAccessorProvider serverAccessorProvider,
            Server.EntityModel.MatrixCodeplug radioWorkingCodeplug,
            Server.EntityModel.Radio radio)
            : base(serverAccessorProvider, radioWorkingCodeplug)
        {
            _radio = radio;
        }

        /// <summary>
        /// Throws a data-missing error when the pairing, firmware or codeplug package is absent or
        /// has the wrong type, and a file-missing error when their files are not on the server.
        /// </summary>
        public override void Validate()
        {
            // The "as" cast yields null for a package of another type, so a missing pair and a
            // wrongly typed pair both give the same error.
            var pcrFirmwareCodeplugPair = _serverAccessor.GetPackage(_radioWorkingCodeplug.FirmwareCodeplugPairUuid.Value) as PCRFirmwareCodeplugPair;
            if (pcrFirmwareCodeplugPair == null)
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(SELECTED_CODEPLUG_FW_DATA_MISSED);
            }
            // The firmware package must also be a PCRFirmware, which is checked below. The
            // codeplug package only needs to be a PCRPackage.
            var pcrFwPackage = _serverAccessor.GetPackage(pcrFirmwareCodeplugPair.FirmwareUuid.Value) as PCRPackage;
            var pcrCpPackage = _serverAccessor.GetPackage(pcrFirmwareCodeplugPair.CodeplugUuid.Value) as PCRPackage;

            var isDemoRadio = _radio.ProductFamily.Value == DemoRadioSeriesId;

            var fw = pcrFwPackage as PCRFirmware;
            // A null sub list fails for every radio. An empty list fails only for non-demo radios.
            if (fw == null || pcrCpPackage == null || fw.PCRFirmwareSubs == null ||
                (!isDemoRadio && !fw.PCRFirmwareSubs.Any()))
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(SELECTED_CODEPLUG_FW_DATA_MISSED);
            }

            // Demo radios skip the firmware sub-file check, but the codeplug file must still exist
            // on the server.
            if ((!isDemoRadio && !FwSubFilesExist(_serverAccessor, fw.PCRFirmwareSubs)) ||
                !FileExist(_serverAccessor, pcrCpPackage.FileUuid))
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(SELECTED_CODEPLUG_FW_FILE_MISSED);
            }
        }
    }
}
