/*
 * Maps BRPC_RINGTONELEVEL for the attribute's 04.00.00 version with the same linear scale as the
 * Matrix converter: GUI equals twice the CP value minus 47.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    [BLValueConverter("PhoneSystem", "BRPC_RINGTONELEVEL", (ProductFamily)32, "04.00.00")]
    public class RingtonelevelDbR270ParadiserepeaterConverter : ExpressionConverter
    {
        public RingtonelevelDbR270ParadiserepeaterConverter()
        {
            CP2GUI = new ConvertInteger(
                value =>
                {
                    // Example: CP 20 shows as GUI -7, and GUI -7 packs back to (-7 + 47) / 2 = 20.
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
