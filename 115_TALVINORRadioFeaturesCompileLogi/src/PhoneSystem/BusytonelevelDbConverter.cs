/*
 * Shifts the BRPC_DTPBTLV value by a fixed 25 between its CP and GUI forms: the GUI sees the CP
 * value minus 25, and packing adds 25 again.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    [BLValueConverter("PhoneSystem", "BRPC_DTPBTLV", (ProductFamily)48, "")]
    public class BusytonelevelDbConverter : ExpressionConverter
    {
        public BusytonelevelDbConverter()
        {
            // Example: CP 40 shows as GUI 15, and GUI 15 packs back to CP 40.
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
