/*
 * Shifts DTPSYS_DTMFTLEV by 10 between its GUI and CP forms for the family argument given here,
 * where DtpsysDtmftlevConverter uses 15.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    [BLValueConverter("PhoneSystem", "DTPSYS_DTMFTLEV", (ProductFamily)48, "")]
    public class DtpsysDtmftlevRepeaterConverter : ExpressionConverter
    {
        public DtpsysDtmftlevRepeaterConverter()
        {
            GUI2CP = new ConvertInteger(
                value =>
                {
                    // GUI 5 packs to CP 15, and CP 15 unpacks back to GUI 5.
                    return value + 10;
                });
            CP2GUI = new ConvertInteger(
                value =>
                {
                    return value - 10;
                });
        }
    }
}
