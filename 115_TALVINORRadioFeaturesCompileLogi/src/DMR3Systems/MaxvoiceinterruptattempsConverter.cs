/*
 * Pack discards the edited value of the voice interrupt attempts field and always writes its
 * DefaultOriginal as the codeplug value, for the MNIS, DMR3 and DMR_R4 families; UnPack is
 * inherited unchanged from CPIntegerConverter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Systems
{
    /// <summary>
    /// Setting DMR3SYS_INFRASTRUCTUREMAXIMUMVOICEINTERRUPTATTEMPTS to its original default value.
    /// 0x0214
    /// </summary>
    [BLValueConverter("DMR3Systems", "DMR3SYS_INFRASTRUCTUREMAXIMUMVOICEINTERRUPTATTEMPTS", ProductFamily.MNIS | ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    public class MaxvoiceinterruptattempsConverter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            dlField.CPValue = dlField.Cast<IIntegerField>().DefaultOriginal;
        }
    }
}
