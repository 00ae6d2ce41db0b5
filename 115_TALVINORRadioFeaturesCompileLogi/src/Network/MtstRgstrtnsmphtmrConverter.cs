/*
 * Offsets MTST_RGSTRTNSMPHTMR by one for MOTOTRBOCAPACITYMAX. CP2GUI adds 1 and GUI2CP subtracts
 * 1, so the two are exact inverses: a stored 4 becomes 5, and 5 turns back into 4.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "MTST_RGSTRTNSMPHTMR", ProductFamily.MOTOTRBOCAPACITYMAX, "")]
    public class MtstRgstrtnsmphtmrConverter : ExpressionConverter
    {
        public MtstRgstrtnsmphtmrConverter()
        {
            CP2GUI = new ConvertInteger(value => value + 1);
            GUI2CP = new ConvertInteger(value => value - 1);
        }
    }
}
