namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    public static class ProductFamilyExtension
    {
        /// <summary>
        /// True for the APX and AMP families, whose radios are APX radios (APXRadioType).
        /// </summary>
        public static bool ApxOrAmp(this ProductFamily productFamily)
        {
            return productFamily == ProductFamily.APX || productFamily == ProductFamily.AMP;
        }
    }
}
