/*
 * Supplies the license rules for a lite CPS configuration by overriding the base device-operation
 * class. The default set holds one name: the NAR region prefix followed by TRBOCPS_25KHZ. License
 * names read from the server are kept only if they appear in that set.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class CpsLiteConfigDeviceOperation : ConfigDeviceOperation
    {
        public CpsLiteConfigDeviceOperation(IServerAccessor accessor)
            : base(accessor)
        {
        }

        public override List<string> GetPCRAppLicenseNames()
        {
            var licenseResponse = ServerAccessor.GetInstance(true, false).GetAppLicenses();
            // If the server sends no license response, an empty list is returned before any host
            // ID is generated.
            if (licenseResponse == null)
            {
                return new List<string>();
            }
            var hostID = ServiceContainer.Instance.AppLicenseService.GenerateHostID();
            var licensedFeatures = Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter.RadioManagementSoftwareLicenseAdapter.Instance.QueryFeaturesFromResponse(licenseResponse, hostID, string.Empty, string.Empty, false);
            // Intersect keeps only the names that are also in the default set and drops
            // duplicates. For example, a response that names the 25 kHz license twice along with
            // one other feature yields a one-item list.
            var features =  licensedFeatures.features.Select(x => x.featureName).ToList();
            var validFeatures = FilterFeaturesByValidLicenseNames(features);
            if (validFeatures != null)
            {
                return validFeatures;
            }
            return new List<string>();
        }

        private List<string> FilterFeaturesByValidLicenseNames(List<string> features)
        {
            return features.Intersect(GetPCRDefaultAppLicenseNames()).ToList();
        }

        public override List<string> GetPCRDefaultAppLicenseNames()
        {
            return new List<string>
            {
                CommonBase.Utility.Utility.GetLicensePrefixByRegion(Server.CommonDBConstants.RegionName.NAR) + "TRBOCPS_25KHZ"
            };
        }

        public override List<AppLicenseInfo> GetPCRDefaultAppLicenses()
        {
            List<AppLicenseInfo> appLicenses = new List<AppLicenseInfo>();

            var features = ServerAccessor.GetInstance(true, false).ListApplicationFeatureSummaries();
            // Only one entry is added: a permanent NAR license built from the server's feature
            // summaries.
            appLicenses.Add(GetPCRDefaultAppLicenceInfo(features, "TRBOCPS_25KHZ", Server.CommonDBConstants.AppLicenseType.Permanent, Server.CommonDBConstants.RegionName.NAR));

            return appLicenses;
        }
    }
}
