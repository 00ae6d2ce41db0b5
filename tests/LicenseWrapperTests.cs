/*
 * Sends an activation request through CommonClientLicensingInterface to a loopback URL. It checks
 * that the client reports CLL_NO_LICENSE_AVAILABLE and that querying features from the response
 * gives an empty property list.
 */
using System.Collections.Generic;
using CommonLicenseInterfaceWrapper;
using Xunit;

namespace Tests
{
    public class LicenseWrapperTests
    {
        [Fact]
        public void LicenceServerRefusesAnActivationRequest()
        {
            var device = new DeviceInfo { deviceId = "DEV-1", deviceType = "RADIO" };
            using (var client = new CommonClientLicensingInterface(new ConfigInfo { fnoServerURL = "https://127.0.0.1/" }, device))
            {
                var request = new DeviceRequest
                {
                    deviceInfo = device,
                    activationInfoList = new List<ActivationInfo> { new ActivationInfo { activationId = "ACT-1", activationCount = 1 } }
                };

                // No exception escapes sendRequestToFNOServer; the refusal is read afterwards
                // through Error().
                DeviceCapabilityResponse response = client.sendRequestToFNOServer(request);

                Assert.Equal(CllCode.CLL_NO_LICENSE_AVAILABLE, client.Error());
                Assert.Empty(client.queryFeaturesFromResponse(response, new FeatureInfo("FEATURE", "1.0")).featurePropertiesList);
            }
        }
    }
}
