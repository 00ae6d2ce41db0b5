/*
 * Scales SURC_LCPRMBCINTVL in steps of 60 from 540. CP 1 shows as 600, and GUI 570 stores as 30 /
 * 60 = 0, reading back as 540.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "SURC_LCPRMBCINTVL", ProductFamily.ASTROT_RF_IC_DEVICES, "")]
    public class SURC_LCPRMBCINTVL_Converter : ExpressionConverter
    {
        public SURC_LCPRMBCINTVL_Converter()
        {
            CP2GUI = new ConvertInteger((int value) => (value * 60 + 540));
            GUI2CP = new ConvertInteger((int value) => ((value - 540) / 60));
        }
    }
}
