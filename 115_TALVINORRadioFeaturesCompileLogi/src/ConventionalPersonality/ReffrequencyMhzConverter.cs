/*
 * Unpacks the TX and RX reference frequency list fields for ZUCCHINI, APHRODITE and BPLUS within
 * the registered version ranges. VHF radios and all-UHF radios always get the DEFAULT choice.
 * Every other model unpacks the stored CP value normally.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{

    [BLValueConverterAttribute("ConventionalPersonality", "CP_TXREFFREQ",
        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ZUCCHINI, "06.00.00-09.04.00")]
    [BLValueConverterAttribute("ConventionalPersonality", "CP_RXREFFREQ",
        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ZUCCHINI, "06.00.00-09.04.00")]
    [BLValueConverterAttribute("ConventionalPersonality", "CP_TXREFFREQ",
        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.APHRODITE, "06.00.00-08.01.00")]
    [BLValueConverterAttribute("ConventionalPersonality", "CP_RXREFFREQ",
        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.APHRODITE, "06.00.00-08.01.00")]
    [BLValueConverterAttribute("ConventionalPersonality", "CP_TXREFFREQ",
        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.BPLUS, "")]
    [BLValueConverterAttribute("ConventionalPersonality", "CP_RXREFFREQ",
        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.BPLUS, "")]
    public class ReffrequencyMhzConverter : CPListConverter
    {
        /// <summary>
        /// Sealed, so derived converters cannot change this band check.
        /// </summary>
        public sealed override void UnPack(IField dlField)
        {
            var radioRecord = dlField.GetVirtualRadioModelSet();
            if (radioRecord.IsVHF() || radioRecord.IsAllUHF())
            {
                IListField valueField = dlField.Cast<IListField>();
                // The RX field also receives CP_TXREFFREQ_Lov.DEFAULT, whatever CP value was
                // packed.
                base.Unpack(valueField,CP_TXREFFREQ_Lov.DEFAULT.Value);
            }
            else
            {
                // A model that is neither VHF nor all-UHF goes through the inherited list
                // unpacking.
                base.UnPack(dlField);
            }
        }
    }
}
