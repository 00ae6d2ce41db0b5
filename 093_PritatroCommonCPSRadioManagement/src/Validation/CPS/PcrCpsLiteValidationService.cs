/*
 * Narrows device validation for the lite CPS by running two checks before the inherited
 * validation. First, the archive's model number must start with "H87". Second, the archive must
 * show neither a purchased digital feature nor DSP-enabled firmware. If either check fails, the
 * archive's XPBA data is removed and a Cps2Exception carrying the archive GUID is thrown. Each
 * helper queries the archive info on its own, so one call queries it two or three times.
 */
using System;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using RMCBLL.Interfaces;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS
{
    public class PcrCpsLiteValidationService : PcrCpsValidationService
    {
        public PcrCpsLiteValidationService(IFeatureOperations featureOperations = null, ICpsOperation cpsOperation = null) : base(featureOperations, cpsOperation)
        {
        }

        public override void ValidateDevice(Guid archiveGuid)
        {
            // The model check comes first, so a non-matching model is reported with the
            // bulk-not-allowed code even if it is also digital.
            if (!IsBermuda(archiveGuid))
            {
                //Bulk update only support BERMUDA
                _cpsOperation.RemoveXpbaData(archiveGuid);
                
                throw new Cps2Exception(
                    PcrCps2ErrorCodes.
                        PCR_CHECK_DEVICE_CONN_AND_TYPE_TYPE_ERR_BULK_NOT_ALLOW,
                    archiveGuid.ToString());
            }

            // The || short-circuits: when a purchase is found, the firmware query is skipped.
            if (IsDigitalPurchased(archiveGuid) || IsDigitalFirmwareOnRadio(archiveGuid))
            {
                //Bulk update not support Digital
                _cpsOperation.RemoveXpbaData(archiveGuid);
                
                throw new Cps2Exception(
                    PcrCps2ErrorCodes.
                        PCR_CHECK_DEVICE_CONN_AND_TYPE_TYPE_ERR_BULK_NOT_SUPPORT_DIGITAL,
                    archiveGuid.ToString());
            }
            // The base validation runs only after both lite checks have passed.
            base.ValidateDevice(archiveGuid);
        }
        private bool IsDigitalPurchased(Guid archiveGuid)
        {
            var archiveInfo = _cpsOperation.QueryArchiveInfo(archiveGuid);

            // Without device info or a PBA object, the purchase is judged from the archive's
            // stored radio features. A missing DmrDigitalRepeater entry counts as not purchased. A
            // status counts as purchased only when its number is above Expired's.
            if (archiveInfo.DeviceInfo == null || archiveInfo.PbaObject == null)
            {
                //if no device, return by archive
                var feature = archiveInfo.Radio.RadioFeatures.FirstOrDefault(x => x.FeatureName.Equals((int)RadioFeatures.DmrDigitalRepeater));
                return feature != null && feature.CurrentStatus > (int)StatusValue.Expired;
            }

            return _featureOperations.CheckDigitalFeaturePurchased(archiveInfo.DeviceInfo, archiveInfo.PbaObject);
        }

        private bool IsBermuda(Guid archiveGuid)
        {
            var archiveInfo = _cpsOperation.QueryArchiveInfo(archiveGuid);
            // The device's model number is preferred. The archive radio's is used when DeviceInfo
            // or its ModelNumber is null.
            var modelNumber = archiveInfo.DeviceInfo?.ModelNumber ?? archiveInfo.Radio.ModelNumber;
            return modelNumber.StartsWith("H87");
        }

        private bool IsDigitalFirmwareOnRadio(Guid archiveGuid)
        {
            var archiveInfo = _cpsOperation.QueryArchiveInfo(archiveGuid);
            var pcrDeviceInfo = archiveInfo.DeviceInfo as PCRDeviceInfo;
            // Device info that is absent or is not a PCRDeviceInfo yields false.
            return pcrDeviceInfo?.IsDSPEnabled ?? false;
        }
    }
}
