/*
 * Reads the FeatureCodeAttribute of every PCR_CFSFeatureCode value once, in the static
 * constructor, so the feature-type checks answer from a dictionary instead of reflecting on each
 * call. The same pass also fills CapacityMaxFeatures, while GetCapacityMaxFeatures filters the
 * cached entries further by codeplug version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    public static class PCR_CFSFeatureCodeExtensions
    {
        private static readonly Dictionary<PCR_CFSFeatureCode, FeatureCodeAttribute> featureCodeAttributeCache;

        static PCR_CFSFeatureCodeExtensions()
        {
            featureCodeAttributeCache = new Dictionary<PCR_CFSFeatureCode, FeatureCodeAttribute>();

            foreach (PCR_CFSFeatureCode val in Enum.GetValues(typeof(PCR_CFSFeatureCode)))
            {
                FeatureCodeAttribute attr = val.GetFeatureCodeAttribute();
                featureCodeAttributeCache.Add(val, attr);
            }

            // Needs every enum value to carry the attribute; a null entry would make this line
            // throw and fail the static constructor.
            CapacityMaxFeatures = featureCodeAttributeCache.Where(x => x.Value.FeatureCodeType == FeatureCodeType.CapacityMax_Flag).Select(y => y.Key).ToList();
        }

        public static bool IsAppFeature(this PCR_CFSFeatureCode feature)
        {
            // A value outside the enum's defined values is not a key, so the indexer throws
            // KeyNotFoundException.
            return featureCodeAttributeCache[feature].FeatureCodeType == FeatureCodeType.App;
        }

        public static bool IsRadioCombinedFeature(this PCR_CFSFeatureCode feature)
        {
            return featureCodeAttributeCache[feature].FeatureCodeType == FeatureCodeType.RadioCombined;
        }

        public static List<PCR_CFSFeatureCode> GetCombinedFeatures(this PCR_CFSFeatureCode feature)
        {
            List<PCR_CFSFeatureCode> RetFeatures = null;

            // A combined feature yields its attribute's SubFeatureCodes; any other feature yields
            // a new one-item list, so callers can iterate both alike.
            if (IsRadioCombinedFeature(feature))
            {
                RetFeatures = featureCodeAttributeCache[feature].SubFeatureCodes;
            }
            else
            {
                RetFeatures = new List<PCR_CFSFeatureCode> { feature };
            }

            return RetFeatures;
        }

        public static List<PCR_CFSFeatureCode> CapacityMaxFeatures { get; private set; }

        public static List<PCR_CFSFeatureCode> GetCapacityMaxFeatures(this BLVersion cpVersion)
        {
            // Includes features whose attribute version equals cpVersion, since the test is <=.
            return featureCodeAttributeCache
                .Where(x => (new BLVersion(x.Value.cpVersion) <= cpVersion && x.Value.FeatureCodeType == FeatureCodeType.CapacityMax_Flag))
                .Select(y => y.Key)
                .ToList();
        }

        private static FeatureCodeAttribute GetFeatureCodeAttribute(this PCR_CFSFeatureCode featureCode)
        {
            return Attribute.GetCustomAttribute(typeof(PCR_CFSFeatureCode).GetMember(featureCode.ToString())[0],
                typeof(FeatureCodeAttribute)) as FeatureCodeAttribute;
        }
    }
}
