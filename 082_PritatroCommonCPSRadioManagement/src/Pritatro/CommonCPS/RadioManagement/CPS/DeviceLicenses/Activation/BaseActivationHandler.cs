/*
 * Shared base for the activation handlers. The constructor copies the services and the activation
 * context's PBA data, serial number and selected features into read-only fields. Each subclass
 * implements Activate and calls UpdateFeatureStatus once for every feature it has enabled on the
 * device. UpdateFeatureStatus asks the validation service whether the license and firmware fit
 * together, then appends one status row and logs the activation. It returns the firmware-update
 * flag, which subclasses OR together into the final ActivationResult.
 */
using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.CPS.DeviceLicenses.Activation
{
    public abstract class BaseActivationHandler : IActivate
    {
        protected readonly ICpsInternalInstances _cpsInternalInstances;
        protected readonly ICommunicationService _commService;
        protected readonly ILog _logger;
        protected readonly DeviceInfo _deviceToWrite;
        protected readonly PbaObject _pba;
        protected readonly string _activateSerialNumber;
        protected readonly List<CpsFeatureItem> _selectedFeatures;
        protected readonly ICpsValidationService _cpsValidationService;

        public abstract ActivationResult Activate();

        public BaseActivationHandler(ICpsInternalInstances cpsInternalInstances, ICommunicationService commService, CpsActivateRadioLicenseContext activateDeviceContext, ILog logger, DeviceInfo deviceToWrite, ICpsValidationService cpsValidationService)
        {
            _cpsInternalInstances = cpsInternalInstances;
            _commService = commService;
            _logger = logger;
            _deviceToWrite = deviceToWrite;
            _cpsValidationService = cpsValidationService;
            _pba = activateDeviceContext.SelectedPbaData;
            _activateSerialNumber = activateDeviceContext.ActivateSerialNumber;
            // Copying into a new list keeps later changes to the context's collection out of this
            // handler, though the feature items themselves are shared. A null SelectedFeatures
            // makes this constructor throw.
            _selectedFeatures = new List<CpsFeatureItem>(activateDeviceContext.SelectedFeatures);
        }

        /// <summary>
        /// Returns true when validation says the device firmware must be updated for this feature.
        /// The new row uses FeatureDisplayName, while the log line uses featureName.
        /// </summary>
        protected bool UpdateFeatureStatus(CpsFeatureItem feature, List<CpsDeviceLicenseStatus> featureStatusList)
        {
            bool needUpdateFw = false;
            string featureStatus = GetFeatureStatus(feature, ref needUpdateFw);
            featureStatusList.Add(new CpsDeviceLicenseStatus(_activateSerialNumber,
                                                             feature.FeatureDisplayName,
                                                             feature.notice,
                                                             featureStatus));
            // This is logged for every feature passed in, including those whose status is a
            // firmware-update notice.
            _logger.EventInfo(feature.featureName + " activated for " + _activateSerialNumber);
            return needUpdateFw;
        }

        /// <summary>
        /// The ref parameter carries the validation's firmware flag back out, alongside the status
        /// text returned.
        /// </summary>
        private string GetFeatureStatus(CpsFeatureItem selectedFeature, ref bool needUpdateFw)
        {
            var licenseValidationResult = _cpsValidationService.ValidateLicenseAndFwForActivation(selectedFeature.featureName, _deviceToWrite);
            needUpdateFw = licenseValidationResult.NeedUpdateFw;

            // With no firmware update needed, the status is the generic success text. Otherwise
            // the validation service's notification message becomes the status shown for the
            // feature.
            if (!licenseValidationResult.NeedUpdateFw)
            {
                return Resources.CPS2_ActivationSuccessful;
            }

            return licenseValidationResult.NotificationMessage;
        }
    }
}
