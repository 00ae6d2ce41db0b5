/*
 * Maps BRPC_RINGTONELEVEL for the attribute's 18.00.00 version with a linear scale: GUI equals
 * twice the CP value minus 47, and packing inverts that.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    [BLValueConverter("PhoneSystem", "BRPC_RINGTONELEVEL", (ProductFamily)16, "18.00.00")]
    public class RingtonelevelDbR270MatrixrepeaterConverter : ExpressionConverter
    {
        public RingtonelevelDbR270MatrixrepeaterConverter()
        {
            CP2GUI = new ConvertInteger(
                value =>
                {
                    // Example: CP 30 shows as GUI 13, and GUI 13 packs back to (13 + 47) / 2 = 30.
                    return (value * 2) - 47;
                });
            GUI2CP = new ConvertInteger(
                value =>
                {
                    return (value + 47) / 2;
                });
        }
    }
}
