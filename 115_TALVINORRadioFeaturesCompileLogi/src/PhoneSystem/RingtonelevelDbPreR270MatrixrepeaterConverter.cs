/*
 * Shifts BRPC_RINGTONELEVEL by a fixed 25 for the version range 01.00.00-17.99.99 given on the
 * attribute. RingtonelevelDbR270MatrixrepeaterConverter declares the same field with a different
 * formula from 18.00.00.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    [BLValueConverter("PhoneSystem", "BRPC_RINGTONELEVEL", (ProductFamily)16, "01.00.00-17.99.99")]
    public class RingtonelevelDbPreR270MatrixrepeaterConverter : ExpressionConverter
    {
        public RingtonelevelDbPreR270MatrixrepeaterConverter()
        {
            // CP 35 shows as GUI 10, and GUI 10 packs back to CP 35.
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
