/*
 * Fronts an MSI.CommonClientLicensingInterface. Each call converts its wrapper arguments to the
 * inner types through their implicit operators, forwards to the inner client, and wraps the result
 * on the way back. The public constructor builds the inner client from a ConfigInfo and a
 * DeviceInfo. Error reports the status as a CllCode, and Dispose passes through to the inner
 * client.
 */
using System;
using System.Collections.Generic;


namespace CommonLicenseInterfaceWrapper
{
    public class CommonClientLicensingInterface : IDisposable
    {
        private MSI.CommonClientLicensingInterface wrapped;

        static CommonClientLicensingInterface() {
            CommonLicenseInterfaceDllLoader.Load();
        }

        public static implicit operator MSI.CommonClientLicensingInterface(CommonClientLicensingInterface parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator CommonClientLicensingInterface(MSI.CommonClientLicensingInterface parameter)
        {
            return new CommonClientLicensingInterface() { wrapped = parameter };
        }


        public void Dispose()
        {
            wrapped.Dispose();
        }

        /// <summary>
        /// Leaves the inner client null; only the conversion operator below calls it, and that
        /// operator sets the field at once.
        /// </summary>
        private CommonClientLicensingInterface() { }

        /// <summary>
        /// A null cfgInfo or devInfo throws NullReferenceException inside the conversion operator,
        /// before the inner constructor runs.
        /// </summary>
        public CommonClientLicensingInterface(ConfigInfo cfgInfo, DeviceInfo devInfo)
        {
            wrapped = new MSI.CommonClientLicensingInterface(cfgInfo, devInfo);
        }

        public CllCode Error()
        {
            // The raw code is cast to CllCode by number, so 3 becomes CLL_NO_LICENSE_AVAILABLE; a
            // number with no matching member stays as that bare number.
            return (CllCode)wrapped.Error();
        }


        public QueryFeatureResponse queryFeatures(FeatureInfo featureInfo)
        {
            return wrapped.queryFeatures(featureInfo);
        }
        
        public GetEntitlementResponse getEntitlementDetails(string entitlementID)
        {
            return wrapped.getEntitlementDetails(entitlementID);
        }

        public ICollection<Entry> getDevicesQuery(string activationID, string empty)
        {
            // Copies each inner entry into a new list of wrappers, so adding to or removing from
            // the returned collection does not change the inner client.
            var e = new List<Entry>();
            foreach (var item in wrapped.getDevicesQuery(activationID, empty))
            {
                e.Add(item);
            }

            return e;
        }

        public DeviceCapabilityResponse sendRequestToFNOServer(DeviceRequest serverRequest)
        {
            return wrapped.sendRequestToFNOServer(serverRequest);
        }


        public DeviceCapabilityResponse sendRefreshRequestToFNOServer(DeviceRequest serverRequest)
        {
            return wrapped.sendRefreshRequestToFNOServer(serverRequest);
        }

        public QueryFeatureResponse queryFeaturesFromResponse(DeviceCapabilityResponse devResponse, FeatureInfo featureInfo)
        {
            return wrapped.queryFeaturesFromResponse(devResponse, featureInfo);
        }

    }
}
