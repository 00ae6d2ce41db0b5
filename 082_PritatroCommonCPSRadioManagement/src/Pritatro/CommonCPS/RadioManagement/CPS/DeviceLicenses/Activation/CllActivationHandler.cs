/*
 * Activates features by fetching the license content for the serial number from the server and
 * writing it to the device as a single file. A status row is then recorded for each selected
 * feature. The features succeed or fail together. On any exception, every selected feature gets an
 * error row, the error is logged and the exception is rethrown to the caller.
 */
using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.CPS.DeviceLicenses.Activation
{
    public class CllActivationHandler : BaseActivationHandler
    {
        public CllActivationHandler(ICpsInternalInstances cpsInternalInstances, ICommunicationService commService, CpsActivateRadioLicenseContext activateDeviceContext, ILog logger, DeviceInfo deviceToWrite, ICpsValidationService cpsValidationService) : base(cpsInternalInstances, commService, activateDeviceContext, logger, deviceToWrite, cpsValidationService)
        {
        }

        public override ActivationResult Activate()
        {
            var licenseContent = _cpsInternalInstances.ServerAccessor.GetRadioFeatures(_activateSerialNumber);
            return ActivateViaLicenseFile(_selectedFeatures, licenseContent);
        }

        private ActivationResult ActivateViaLicenseFile(List<CpsFeatureItem> selectedFeatures, byte[] capabilityData)
        {
            // capabilityData.Length is read here, before the try, so null license content fails
            // without producing the per-feature error rows.
            var tmpCapData = new FileItem((ushort)35, "/opt/pcr/rel/data/lic/License.lic", capabilityData.Length, capabilityData, null, null);

            bool needUpdateFw = false;
            List<CpsDeviceLicenseStatus> featureStatusList = new List<CpsDeviceLicenseStatus>();

            try
            {
                _commService.EnableDeviceFeatures(_deviceToWrite, tmpCapData);
                // One write enables every feature, so each selected feature is then validated and
                // given a status row. needUpdateFw ends up true when any of them reports a
                // firmware update.
                _selectedFeatures.ForEach((f) =>
                {
                    needUpdateFw |= UpdateFeatureStatus(f, featureStatusList);
                });

                // After the write, the session is switched to ReadWriteAllConfigBlocks, and the
                // returned session id replaces the stored one for later operations.
                _deviceToWrite.ConnectionInfo.SessionID = _commService.ResetSessionType(_deviceToWrite, RadioOperation.ReadWriteAllConfigBlocks, _deviceToWrite.ConnectionInfo.SessionID);
            }
            catch
            {
                // Error rows use featureName rather than FeatureDisplayName. They are appended to
                // whatever rows were already added before the failure.
                _selectedFeatures.ForEach((f) =>
                {
                    featureStatusList.Add(new CpsDeviceLicenseStatus(_activateSerialNumber,
                                                                  f.featureName,
                                                                  f.notice,
                                                                  Resources.CPS2_Activation_Error));
                });
                _logger.WriteEventEntry("Error occurred Activating Features for " + _activateSerialNumber, LoggingLevel.ERROR);
                throw;
            }

            return new ActivationResult(featureStatusList, needUpdateFw);
        }
    }
}
