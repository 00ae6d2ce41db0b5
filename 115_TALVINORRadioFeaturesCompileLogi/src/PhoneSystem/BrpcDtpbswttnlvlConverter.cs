/*
 * Shifts the BRPC_DTPBSWTTNLVL value by a fixed 25 between its CP and GUI forms: unpacking
 * subtracts 25 and packing adds it back.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    [BLValueConverter("PhoneSystem", "BRPC_DTPBSWTTNLVL", (ProductFamily)48, "")]
    public class BrpcDtpbswttnlvlConverter : ExpressionConverter
    {
        public BrpcDtpbswttnlvlConverter()
        {
            // CP 30 shows as GUI 5, and GUI 5 packs back to CP 30, so the two lambdas undo each
            // other.
            CP2GUI = new ConvertInteger(
                value =>
                {
                    return value - 25;
                });
            GUI2CP = new ConvertInteger(
                value =>
                {
                    return value + 25;
                });
        }
    }
}
