/*
 * Scales CS_DTMFPTM by 500 between its forms: the GUI shows the CP value times 500, and packing
 * divides by 500.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    [BLValueConverter("PhoneSystem", "CS_DTMFPTM", (ProductFamily)48, "")]
    public class CsDtmfptmConverter : ExpressionConverter
    {
        public CsDtmfptmConverter()
        {
            // GUI 1500 packs to CP 3, and CP 3 unpacks back to GUI 1500.
            GUI2CP = new ConvertInteger(value => value / 500);
            CP2GUI = new ConvertInteger(value => value * 500);
        }
    }
}
