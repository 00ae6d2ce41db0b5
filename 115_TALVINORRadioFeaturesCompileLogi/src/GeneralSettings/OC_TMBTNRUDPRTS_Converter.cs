/*
 * Serves both OC_TMBTNRUDPRTS and OC_RUDPIACTVTTM with a step of 5 from 25. CP 3 shows as 40, and
 * GUI 42 stores as (42 - 25) / 5 = 3, reading back as 40.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "OC_TMBTNRUDPRTS", ProductFamily.NON_APX_NA, "")]
    [BLValueConverter("GeneralSettings", "OC_RUDPIACTVTTM", ProductFamily.NON_APX_NA, "")]
    public class OC_TMBTNRUDPRTS_Converter : ExpressionConverter
    {
        public OC_TMBTNRUDPRTS_Converter()
        {
            CP2GUI = new ConvertInteger((int value) => (value * 5 + 25));
            GUI2CP = new ConvertInteger((int value) => ((value - 25) / 5));
        }
    }
}
