/*
 * Packs the RC_NOISESUPPRESSORSINCPLUS flag from the RC_NOISESUPPRESSOR list choice. It is the bit
 * that the noise suppressor unpack converters weight by 2, alongside the RC_DVSINSEN flag. Its own
 * unpack does nothing.
 */
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Core.Interface;

    [BLValueConverter("GeneralSettings", "RC_NOISESUPPRESSORSINCPLUS",
        ProductFamily.Mxx, "09.00.00")]
    [BLValueConverter("GeneralSettings", "RC_NOISESUPPRESSORSINCPLUS",
        ProductFamily.PremierRs)]
    internal class RcNoisesuppressorsincplusConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            var rcNoiseSuppressorSinCplus = dlField.Cast<IBoolField>();
            var rcNoiseSuppressor = dlField.GetSiblingNotNull<IListField>("RC_NOISESUPPRESSOR");
            // Disabled and basic clear the bit, so they decode to 0 and 1 from the RC_DVSINSEN
            // flag alone.
            if (rcNoiseSuppressor.Value == RC_NOISESUPPRESSOR_Lov.DISABLED.Key
                || rcNoiseSuppressor.Value == RC_NOISESUPPRESSOR_Lov.BASIC.Key)
            {
                rcNoiseSuppressorSinCplus.CPValue = false;
            }
            else
            {
                // Enhanced and every other choice set it; enhanced decodes as 0 + 2 = 2.
                rcNoiseSuppressorSinCplus.CPValue = true;
            }
        }

        /// <summary>
        /// The CP value is read by the RC_NOISESUPPRESSOR converters instead.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // Do nothing
        }
    }
}
