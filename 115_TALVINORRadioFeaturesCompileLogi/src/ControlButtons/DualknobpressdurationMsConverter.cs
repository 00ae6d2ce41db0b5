/*
 * Converts the dual knob press duration between its stored step count and milliseconds, in steps
 * of 250.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;

using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Contacts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ControlButtons
{
    [BLValueConverter("ControlButtons", "RC_CHBTDBCTMR", ProductFamily.ACROPOLIS)]
    public class DualknobpressdurationMsConverter : ExpressionConverter
    {
        public DualknobpressdurationMsConverter()
        {
            this.CP2GUI = new ConvertInteger
            (
                (int value) =>
                {
                    // Stored 3 becomes (3 + 1) * 250 = 1000 ms, and stored 0 gives the minimum of
                    // 250 ms.
                    return ((value + 1) * 250);
                }
            );
            this.GUI2CP = new ConvertInteger
            (
                (int value) =>
                {
                    // Integer division truncates, so 1100 ms packs to 1100 / 250 - 1 = 3, the same
                    // as 1000 ms.
                    return value / 250 - 1;
                }
            );
        }
    }
}
