/*
 * Shifts the BRPC_DTPTIDRTLV value by a fixed 25 between its CP and GUI forms: unpacking subtracts
 * 25 and packing adds it back.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    [BLValueConverter("PhoneSystem", "BRPC_DTPTIDRTLV", (ProductFamily)48, "")]
    public class RequesttonelevelDbConverter : ExpressionConverter
    {
        public RequesttonelevelDbConverter()
        {
            // Example: CP 25 shows as GUI 0, and GUI 0 packs back to CP 25.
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
