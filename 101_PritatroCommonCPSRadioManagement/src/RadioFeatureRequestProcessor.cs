/*
 * Validates and adjusts a radio's license requests for the SMA feature-code range before they are
 * applied. The constructor captures the radio's visible SMA features and the current operation.
 * Process runs only when a request names a purchasable SMA code. It first checks the batch against
 * existing licenses, for Register and Restore only, and then rewrites the list so that only the
 * highest SMA code stays visible. Validation failures throw LegacyCommonException, while the
 * visibility pass mutates the caller's list.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    
    public class RadioFeatureRequestProcessor : IRadioFeatureRequestProcessor
    {
        private readonly IEnumerable<RadioFeature> _visibleSmaRadioLicenses;
        private readonly Operation _currentOperation;

        public RadioFeatureRequestProcessor(Radio radio, Operation operation)
        {
            // Where is deferred, so each later enumeration re-reads radio.RadioFeatures instead of
            // a snapshot taken here.
            _visibleSmaRadioLicenses = radio.RadioFeatures.Where(rf => IsSMAFeature(rf.FeatureName) && rf.IsVisible);
            _currentOperation = operation;
        }

        public void Process(List<RadioFeatureRequest> radioLicenseRequestList)
        {
            // At least one purchasable SMA request must exist before anything runs, which also
            // guarantees the list is non-empty for the First calls made later.
            if (IsSMALicenseToBeRegistered(radioLicenseRequestList))
            {
                ValidateSMALicenseRequests(radioLicenseRequestList);
                UpdateSMALicensesVisibility(radioLicenseRequestList);
            }
        }

        private void ValidateSMALicenseRequests(List<RadioFeatureRequest> radioLicenseRequestList)
        {
            // Recover skips every check here but still gets the visibility update that follows.
            if (_currentOperation == Operation.Register || _currentOperation == Operation.Restore)
            {
                // Only one license request of SMA can be present in the list
                var requestedSMALicensesCount = radioLicenseRequestList.Count(r => IsSMAFeature(r.FeatureName));
                if (requestedSMALicensesCount > 1)
                {
                    throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FeatureActivatediDenMultipleLicenses);
                }
                
                // Should not allow the request if a purchasable SMA license is Activated or any SMA license is Reserved
                if (_visibleSmaRadioLicenses.Any(r =>
                    (IsPurchasableSMAFeature(r.FeatureName) && r.DisplayStatus == (int)FeatureStatus.Activated) ||
                    r.DisplayStatus == (int)FeatureStatus.Reserved))
                {
                    throw new LegacyCommonException((Pritatro.Common.LegacyCustomException.CommonErrorCode)2450);
                }

                // Requested SMA licenses must not be lower than the highest existing SMA license code
                var highestExistingSMALicenseCode = _visibleSmaRadioLicenses.OrderByDescending(f => f.FeatureName).FirstOrDefault()?.FeatureName;
                if (highestExistingSMALicenseCode != null)
                {
                    foreach (var requestedLicense in radioLicenseRequestList.Where(l => IsSMAFeature(l.FeatureName)))
                    {
                        if (requestedLicense.FeatureName < highestExistingSMALicenseCode)
                        {
                            throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FeatureConflictiDenHigherLicExists);
                        }
                    }
                }
            }
        }

        private void UpdateSMALicensesVisibility(List<RadioFeatureRequest> radioLicenseRequestList)
        {
            List<int> currentSMAFeatureCodes = _visibleSmaRadioLicenses
                .Select(l => l.FeatureName).ToList();
            var requestedSMAFeatureCodes = radioLicenseRequestList
                .Where(req => IsSMAFeature(req.FeatureName))
                .Select(req => req.FeatureName).ToList();
            // First cannot fail here because Process only calls this after a purchasable SMA code
            // was requested. Example: existing 1000 and 1010 with a request for 1020 gives 1020.
            var latestSMAFeatureCode = currentSMAFeatureCodes.Concat(requestedSMAFeatureCodes).OrderByDescending(fc => fc).First();
            
            foreach (RadioFeatureRequest licenseRequest in radioLicenseRequestList.Where(l => IsSMAFeature(l.FeatureName)))
            {
                // Requests equal to the latest code keep their visibility, so only strictly lower
                // ones are hidden.
                if (licenseRequest.FeatureName < latestSMAFeatureCode)
                {
                    licenseRequest.Visible = false;
                }
            }

            // Existing licenses that are already requested are skipped so they are not added
            // twice. In the example, 1000 and 1010 are appended as hidden requests that copy their
            // notice and take the first request's region.
            foreach (RadioFeature visibleLicense in _visibleSmaRadioLicenses.Where(l => !requestedSMAFeatureCodes.Contains(l.FeatureName)))
            {
                if (visibleLicense.FeatureName < latestSMAFeatureCode)
                {
                    RadioFeatureRequest licenseRequest = new RadioFeatureRequest(visibleLicense.FeatureName,
                        (FeatureStatus)16, "GLOBAL_SMA", radioLicenseRequestList.First().RegionName, "",
                        true)
                    {
                        Visible = false,
                        FeatureNotice = visibleLicense.FeatureNotice
                    };
                    radioLicenseRequestList.Add(licenseRequest);
                }
            }
        }
        
        /// <summary>
        /// Inclusive range from 1000 to 1080.
        /// </summary>
        private bool IsSMAFeature(int featureName)
        {
            return featureName >= 1000
                   && featureName <= 1080;
        }

        /// <summary>
        /// Same upper bound, but 1000 and 1001 count as SMA without being purchasable. Requesting
        /// only those does not trigger processing, and activating them does not trip the
        /// activated-license check.
        /// </summary>
        private bool IsPurchasableSMAFeature(int featureName)
        {
            return featureName > 1001
                   && featureName <= 1080;
        }
        
        private bool IsSMALicenseToBeRegistered(List<RadioFeatureRequest> radioLicenseRequestList)
        {
            return radioLicenseRequestList.Any(item => IsPurchasableSMAFeature(item.FeatureName));
        }

        public enum Operation
        {
            Register = 1,
            Restore = 2,
            Recover = 3
        }
    }
}
