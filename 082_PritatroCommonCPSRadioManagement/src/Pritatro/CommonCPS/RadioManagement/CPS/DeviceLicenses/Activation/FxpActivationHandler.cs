/*
 * Activates features one at a time through a hash-input exchange with the device. Activate builds
 * license exchange data from the PBA and the selected features, then reads and validates the
 * device's hash input. A failure there is logged and returned as a result carrying the exception
 * instead of being thrown. The session is then switched to Miscellaneous, and ActivateViaFx
 * enables each feature code separately, so a failure marks only that feature with an error row. If
 * at least one feature was enabled, the session is finally switched to ReadWriteAllConfigBlocks.
 */
using System;
using System.Collections.Generic;
using CommonUtility;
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
    public class FxpActivationHandler : BaseActivationHandler
    {
        public FxpActivationHandler(ICpsInternalInstances cpsInternalInstances, ICommunicationService commService, CpsActivateRadioLicenseContext activateDeviceContext, ILog logger, DeviceInfo deviceToWrite, ICpsValidationService cpsValidationService) : base(cpsInternalInstances, commService, activateDeviceContext, logger, deviceToWrite, cpsValidationService)
        {
        }

        public override ActivationResult Activate()
        {
            var productFamily = ProductFamilyConverter.FromCCCProductFamily(_deviceToWrite.Family, 1);
            var exchangeData = _cpsInternalInstances.FeatureOperations.GeneratePCRLicenseData(_pba, productFamily, null, _deviceToWrite, _selectedFeatures);
            string hashInput;

            try
            {
                // Only this read-and-validate step is guarded. An exception from license-data
                // generation or the later session reset still propagates to the caller.
                hashInput = _commService.ReadHashInputAndValidate(_deviceToWrite, _pba, exchangeData.XmlBufferInput);
            }
            catch (Exception exception)
            {
                _logger.WriteEventEntry("Activation is not supported on this device", LoggingLevel.ERROR);
                return new ActivationResult(exception);
            }

            // The session is switched before any feature is enabled, and the returned session id
            // replaces the stored one.
            _deviceToWrite.ConnectionInfo.SessionID = _commService.ResetSessionType(_deviceToWrite, RadioOperation.Miscellaneous, _deviceToWrite.ConnectionInfo.SessionID);
            return ActivateViaFx(_selectedFeatures, exchangeData, hashInput);
        }

        private ActivationResult ActivateViaFx(List<CpsFeatureItem> selectedFeatures, FeaturesExchangeData exchangeData, string hashInput)
        {
            int count = 0;
            bool sessionNeedReset = false;
            bool needUpdateFw = false;
            List<CpsDeviceLicenseStatus> featureStatusList = new List<CpsDeviceLicenseStatus>();
            
            // Feature codes are paired with selectedFeatures by position through count. For
            // example, codes [A, B] with features [F0, F1] pair A with F0 and B with F1. Having
            // more codes than selected features makes the indexing throw
            // ArgumentOutOfRangeException.
            foreach (byte[] featureCodeId in exchangeData.FeatureCodeIDs)
            {
                // The name and notice are read before the try so that the catch block can build an
                // error row for this feature.
                string featureName = selectedFeatures[count].FeatureDisplayName;
                string notice = selectedFeatures[count].notice;
                List<byte[]> featureCodeIDs = new List<byte[]> { featureCodeId };
                try
                {
                    // Each code is sent in its own single-item list, so one rejected code does not
                    // stop the others from being tried.
                    _commService.EnableDeviceFeature(_deviceToWrite, hashInput, featureCodeIDs);

                    needUpdateFw |= UpdateFeatureStatus(selectedFeatures[count], featureStatusList);

                    // Set once any feature has been enabled. The session is not switched back when
                    // every feature fails.
                    sessionNeedReset = true;
                }
                catch
                {
                    featureStatusList.Add(new CpsDeviceLicenseStatus(_activateSerialNumber, featureName, notice, Resources.CPS2_Activation_Error));
                    _logger.WriteEventEntry("Error occurred Activating " + featureName + " for " + _activateSerialNumber, LoggingLevel.ERROR);
                }

                count++;
            }

            if (sessionNeedReset)
            {
                _deviceToWrite.ConnectionInfo.SessionID = _commService.ResetSessionType(_deviceToWrite, RadioOperation.ReadWriteAllConfigBlocks, _deviceToWrite.ConnectionInfo.SessionID);
            }

            // needUpdateFw is the OR of all successful features; for example, false, true and
            // false give true.
            return new ActivationResult(featureStatusList, needUpdateFw);
        }
    }
}
