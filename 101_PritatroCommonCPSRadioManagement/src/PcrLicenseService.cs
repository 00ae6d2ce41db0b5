/*
 * Supplies PCR license data to the base license service: the app license names, optionally
 * narrowed to one region; the radio management feature key with its display name; and the display
 * name of a raw license string. A null region and RegionName.ALL are both treated as no single
 * region. In that case the name list comes back unfiltered, the feature lookup throws, and the
 * display name stays empty.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;


namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    class PcrLicenseService : LicenseService
    {
        public PcrLicenseService(IServerAccessor serverAccessor) : base(serverAccessor)
        {
        }

        public override List<string> GetAppLicenseNames(RegionName? region = null)
        {
            List<string> appLicenseNames = ServiceContainer.Instance.DeviceOperation.GetPCRAppLicenseNames();

            // With a null or ALL region the device list is returned as is. Otherwise only the
            // names that the app license service accepts for that region are kept, in their
            // original order.
            if (region.HasValue && (region != RegionName.ALL))
            {
                List<string> tmp = new List<string>();

                foreach (string licenseName in appLicenseNames)
                {
                    if (ServiceContainer.Instance.AppLicenseService.FilterLicenseByRegion(licenseName, region.Value))
                    {
                        tmp.Add(licenseName);
                    }
                }

                return tmp;
            }
            else
            {
                return appLicenseNames;
            }
        }

        public override KeyValuePair<string, string> GetRadioMgmtFeatureName(RegionName? region)
        {
            if (region.HasValue && region != RegionName.ALL)
            {
                // The key is the region's license prefix followed by a fixed feature base, and the
                // shown name comes from resources. A null or ALL region skips this block and
                // reaches the ArgumentNullException below.
                string licenseName = Utility.GetLicensePrefixByRegion(region.Value) + "TRBOCPS_RMSERVER_RM";
                string licenseShowName = Resources.ResourceManager.GetString("RMSERVER_RM");
                return new KeyValuePair<string, string>(licenseName, licenseShowName);
            }

            throw new ArgumentNullException();
        }

        protected override void GetFeatureNameRegion(string rawLicenseName, out string featureName, out RegionName? region)
        {
            string licenseBase;
            // featureName stays empty unless the raw name splits into a non-empty base and one
            // specific region. region keeps whatever the split returned, even when the split
            // fails.
            featureName = string.Empty;
            if (SplitRawLicenseName(rawLicenseName, out licenseBase, out region)
                && !string.IsNullOrEmpty(licenseBase) && region.HasValue
                && region != RegionName.ALL)
            {
                featureName = Resources.ResourceManager.GetString(licenseBase);
            }
        }
    }
}
