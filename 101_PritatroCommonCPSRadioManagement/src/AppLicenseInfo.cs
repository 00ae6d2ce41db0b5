/*
 * Carries one application license feature's details (name, raw code, type, status, radio capacity
 * and usage, comments, optional region and a linked feature summary) as settable properties with
 * no logic.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public class AppLicenseInfo
    {
        public string FeatureName { get; set; }

        public string RawFeatureCode { get; set; }

        public AppLicenseType FeatureType { get; set; }

        public string Status { get; set; }

        public int RadioCapacity { get; set; }

        public int UsedRadioCount { get; set; }

        public string Comments { get; set; }

        public RegionName? Region { get; set; }

        public ApplicationFeatureSummary AppFeatureSummary { get; set; }
    }
}
