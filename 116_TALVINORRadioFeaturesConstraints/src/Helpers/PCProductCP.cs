using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// The product families the TALVINOR constraints are limited to, under the names of the radio
    /// groups they stand for.
    /// </summary>
    internal static class PCProductCP
    {
        public const ProductFamily DP4800eOr4600eOrPRO7X50With3_4 = ProductFamily.PAR;
        public const ProductFamily P25ConOrP25TrunkedPH2With3_4 = ProductFamily.PAR;
        public const ProductFamily DMO = ProductFamily.MAT;
        public const ProductFamily P25TrunkedPH2OrP25Con = ProductFamily.PHONE;
        public const ProductFamily SubscriberNonP25 = ProductFamily.Subscriber;
        public const ProductFamily PRO5150OrNonPreEIOrPRO5550 = ProductFamily.PL;
        public const ProductFamily TongaLDomain = ProductFamily.X;
    }
}
