using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// One PCR license (CFS feature): its name, the region it is sold for (null: every region),
    /// its feature code and the model types that support it.
    /// </summary>
    [Serializable]
    public class PcrFeatureDetail
    {
        public PcrFeatureDetail(string name, RegionName? region, PCR_CFSFeatureCode featureCode, MatrixCfsModelType supportedModelType)
        {
            Name = name;
            Region = region;
            FeatureCode = featureCode;
            SupportedModelType = supportedModelType;
        }

        public string Name { get; private set; }

        public RegionName? Region { get; private set; }

        public PCR_CFSFeatureCode FeatureCode { get; private set; }

        public MatrixCfsModelType SupportedModelType { get; private set; }

        /// <summary>
        /// The notice shown with the licence of this feature.
        /// </summary>
        public string Notice { get; set; }

        /// <summary>
        /// The features a radio must have before this one may be given to it; empty when none.
        /// </summary>
        public List<PCR_CFSFeatureCode> PreconditionFeatures { get; set; } = new List<PCR_CFSFeatureCode>();

        /// <summary>
        /// A copy of the same runtime type, so a change to it leaves this one as it was.
        /// </summary>
        public PcrFeatureDetail Clone()
        {
            var copy = (PcrFeatureDetail)MemberwiseClone();
            copy.PreconditionFeatures = new List<PCR_CFSFeatureCode>(PreconditionFeatures);
            return copy;
        }
    }
}
