/*
 * Shifts both RC_EMERINTATT and RC_INTATTEMPTS by one, so CP 0 shows as 1 and GUI 5 stores as 4.
 * The two expressions are exact inverses.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "RC_EMERINTATT", ProductFamily.ASTROT_RF_IC_DEVICES, "")]
    [BLValueConverter("GeneralSettings", "RC_INTATTEMPTS", ProductFamily.ASTROT_RF_IC_DEVICES, "")]
    public class RC_EMERINTATT_Converter : ExpressionConverter
    {
        public RC_EMERINTATT_Converter()
        {
            CP2GUI = new ConvertInteger((int value) => (value + 1));
            GUI2CP = new ConvertInteger((int value) => (value - 1));
        }
    }
}
