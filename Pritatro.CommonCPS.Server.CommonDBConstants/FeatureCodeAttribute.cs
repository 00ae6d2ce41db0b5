using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// What kind of feature a PCR_CFSFeatureCode member is, the features a combined feature
    /// stands for, and the codeplug version a feature comes with ("00.00.00", the first, unless
    /// given).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class FeatureCodeAttribute : Attribute
    {
        public FeatureCodeAttribute()
            : this(default(FeatureCodeType))
        {
        }

        public FeatureCodeAttribute(FeatureCodeType featureCodeType, string cpVersion = null, params PCR_CFSFeatureCode[] subFeatureCodes)
        {
            FeatureCodeType = featureCodeType;
            this.cpVersion = cpVersion ?? "00.00.00";
            SubFeatureCodes = new List<PCR_CFSFeatureCode>(subFeatureCodes ?? new PCR_CFSFeatureCode[0]);
        }

        public FeatureCodeType FeatureCodeType { get; private set; }

        public List<PCR_CFSFeatureCode> SubFeatureCodes { get; private set; }

        public string cpVersion { get; private set; }
    }
}
