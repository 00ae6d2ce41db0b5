/*
 * Scales RC_LBATCHIRPINT in steps of 30. CP 2 shows as 60, and GUI 75 stores as 75 / 30 = 2
 * because integer division drops the remainder, so it reads back as 60.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    //RF1155 RC-LBATCHIRPINT D-6237 RC - Low Battery Chirp Repeat Interval
    [BLValueConverter("GeneralSettings", "RC_LBATCHIRPINT", ProductFamily.CAPACITY_PLUS_MULTI, "")]
    public class RXLowBatteryInterval_sec_Matrix : ExpressionConverter
    {
        public RXLowBatteryInterval_sec_Matrix()
        {
            CP2GUI = new ConvertInteger((int value) => (value * 30));
            GUI2CP = new ConvertInteger((int value) => value / 30);
        }
    }
}
