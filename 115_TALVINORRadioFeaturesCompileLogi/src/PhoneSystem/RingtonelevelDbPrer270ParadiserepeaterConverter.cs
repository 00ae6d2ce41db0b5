/*
 * Shifts BRPC_RINGTONELEVEL by a fixed 25 for the version range 01.00.00-03.99.99 on the
 * attribute. RingtonelevelDbR270ParadiserepeaterConverter declares the same field with a different
 * formula from 04.00.00.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    [BLValueConverter("PhoneSystem", "BRPC_RINGTONELEVEL", (ProductFamily)32, "01.00.00-03.99.99")]
    public class RingtonelevelDbPrer270ParadiserepeaterConverter : ExpressionConverter
    {
        public RingtonelevelDbPrer270ParadiserepeaterConverter()
        {
            // CP 20 shows as GUI -5, and GUI -5 packs back to CP 20.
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
