/*
 * Shifts DTPSYS_DTMFTLEV by 15 between its GUI and CP forms: packing adds 15 and unpacking
 * subtracts it.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    /// <summary>
    /// DtpsysDtmftlevRepeaterConverter also declares DTPSYS_DTMFTLEV, under other attribute
    /// arguments, with an offset of 10 instead.
    /// </summary>
    [BLValueConverter("PhoneSystems", "DTPSYS_DTMFTLEV", (ProductFamily)8326, "")]
    public class DtpsysDtmftlevConverter : ExpressionConverter
    {
        public DtpsysDtmftlevConverter()
        {
            GUI2CP = new ConvertInteger(
                value =>
                {
                    // Example: GUI 0 packs to CP 15, and CP 15 unpacks to GUI 0.
                    return value + 15;
                });
            CP2GUI = new ConvertInteger(
                value =>
                {
                    return value - 15;
                });
        }
    }
}
