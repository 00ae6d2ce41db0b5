/*
 * Scales RC_DTMFACTDUR in steps of 50 from 1000. CP 0 shows as 1000 and CP 2 as 1100, while GUI
 * 1020 stores as 20 - 20 = 0 and reads back as 1000.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// D-6464 
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_DTMFACTDUR", ProductFamily.ASTROT_RF_IC_DEVICES, "")]
    public class RC_DTMFACTDUR_Converter : ExpressionConverter
    {
        public RC_DTMFACTDUR_Converter()
        {
            CP2GUI = new ConvertInteger((int value) => ((value + 20) * 50));
            GUI2CP = new ConvertInteger((int value) => ((value / 50) - 20));
        }
    }
}
