/*
 * Sets the boolean RC_DVSINSEN from the sibling RC_NOISESUPPRESSOR list when packing. DISABLED and
 * ENHANCED pack false, and any other choice packs true. UnPack does nothing, so this packed bit is
 * only read back by the noise-suppressor converters, which rebuild RC_NOISESUPPRESSOR from it.
 */
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "RC_DVSINSEN", ProductFamily.MOTOTRBO_12_5_Conventional | ProductFamily.XPR_Family, "")]
    public class RC_DVSINSEN_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            // Only CPValue is written below; the field's own GUI value has no effect on the packed
            // bit.
            IBoolField dvsinsen = ConvertTo<IBoolField>(dlField);

            IListField nocesupp = dlField.GetSibling("RC_NOISESUPPRESSOR") as IListField;
            if (nocesupp.Value == Consts.RC_NOISESUPPRESSOR_Lov.DISABLED.Key ||
                nocesupp.Value == Consts.RC_NOISESUPPRESSOR_Lov.ENHANCED.Key)
            {
                dvsinsen.CPValue = false;
            }
            else
            {
                dvsinsen.CPValue = true;
            }
        }

        /// <summary>
        /// Left empty on purpose, because RC_NOISESUPPRESSOR carries the user's choice.
        /// </summary>
        public override void UnPack(IField dlField)
        {

        }
    }
}
