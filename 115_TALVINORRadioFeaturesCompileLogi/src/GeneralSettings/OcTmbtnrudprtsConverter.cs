/*
 * Maps two time fields with a linear scale in 5-second steps starting at 25 seconds.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// [25, 30...645]
    /// GUI: Time(s) = 5*cp + 25.
    /// </summary>
    [BLValueConverter("GeneralSettings", "OC_TMBTNRUDPRTS", ProductFamily.APEX_NXN, "")]
    [BLValueConverter("GeneralSettings", "OC_RUDPIACTVTTM", ProductFamily.APEX_NXN, "")]
    public class OcTmbtnrudprtsConverter : ExpressionConverter
    {
        public OcTmbtnrudprtsConverter()
            : base()
        {
            CP2GUI = value => value * 5 + 25;
            // For example, CP 0 gives 25 s, CP 124 gives 645 s, and GUI 30 s packs back to CP 1.
            GUI2CP = value => (value - 25) / 5;
        }
    }
}
