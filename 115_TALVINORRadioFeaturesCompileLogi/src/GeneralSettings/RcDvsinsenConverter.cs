/*
 * Packs the RC_DVSINSEN flag from the RC_NOISESUPPRESSOR list choice. Together with the flag
 * packed for RC_NOISESUPPRESSORSINCPLUS, it forms the two bits the noise suppressor converters
 * decode on unpack.
 */
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    /// <summary>
    /// Converter to convert value from/to old noise suppressor
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_DVSINSEN",
        ProductFamily.PremierRs | ProductFamily.IPXB | ProductFamily.Mxx)]
    public class RcDvsinsenConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Convert TargetCP to old noise suppressor
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            var rcDvsinsen = dlField.Cast<IBoolField>();
            var rcNoiseSuppressor = dlField.GetSiblingNotNull<IListField>("RC_NOISESUPPRESSOR");
            // Disabled and enhanced clear the bit; with the SINC-plus flag this gives disabled
            // (0,0), basic (1,0) and enhanced (0,1).
            if(rcNoiseSuppressor.Value == RC_NOISESUPPRESSOR_Lov.DISABLED.Key
                || rcNoiseSuppressor.Value == RC_NOISESUPPRESSOR_Lov.ENHANCED.Key)
            {
                rcDvsinsen.CPValue = false;
            }
            else
            {
                // Every other choice, including any AI choices, sets it.
                rcDvsinsen.CPValue = true;
            }
        }

        /// <summary>
        /// Left empty; RC_DVSINSEN's CP value is read by the RC_NOISESUPPRESSOR unpack converters
        /// instead.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // do nothing
        }
    }
}
