// Stand-in for the vendor licensing client's MSI.CommonClientLicensingInterface. No licence server is
// reached: every request is refused. Each answer is empty (no features, entitlements, devices or
// capability response) and Error() then gives CLL_NO_LICENSE_AVAILABLE.
using System;
using System.Collections.Generic;

namespace MSI
{
    public class CommonClientLicensingInterface : IDisposable
    {
        /// <summary>The outcome codes as numbers, in the order of the wrapper's CllCode.</summary>
        private const int CllSuccess = 0;
        private const int CllNoLicenseAvailable = 3;

        private readonly DeviceInfo deviceInfo;
        private int lastError = CllSuccess;

        public CommonClientLicensingInterface(ConfigInfo cfgInfo, DeviceInfo devInfo)
        {
            deviceInfo = devInfo;
        }

        /// <summary>The outcome code of the last request.</summary>
        public int Error()
        {
            return lastError;
        }

        public QueryFeatureResponse queryFeatures(FeatureInfo featureInfo)
        {
            return Refuse(new QueryFeatureResponse());
        }

        public GetEntitlementResponse getEntitlementDetails(string entitlementID)
        {
            return Refuse(new GetEntitlementResponse());
        }

        public List<Entry> getDevicesQuery(string activationID, string empty)
        {
            return Refuse(new List<Entry>());
        }

        public DeviceCapabilityResponse sendRequestToFNOServer(DeviceRequest serverRequest)
        {
            return Refuse(new DeviceCapabilityResponse { deviceInfo = serverRequest.deviceInfo ?? deviceInfo });
        }

        public DeviceCapabilityResponse sendRefreshRequestToFNOServer(DeviceRequest serverRequest)
        {
            return Refuse(new DeviceCapabilityResponse { deviceInfo = serverRequest.deviceInfo ?? deviceInfo });
        }

        public QueryFeatureResponse queryFeaturesFromResponse(DeviceCapabilityResponse devResponse, FeatureInfo featureInfo)
        {
            return Refuse(new QueryFeatureResponse());
        }

        public void Dispose()
        {
        }

        private T Refuse<T>(T emptyAnswer)
        {
            lastError = CllNoLicenseAvailable;
            return emptyAnswer;
        }
    }
}
