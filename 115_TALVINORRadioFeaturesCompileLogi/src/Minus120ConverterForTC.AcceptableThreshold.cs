/*
 * Reuses Minus120Converter unchanged for the DMR3 acceptable-threshold field, registered for
 * version 03.00.00.
 */
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BL.Compile.Interface.BLValueConverter("DMR3Systems", "DMR3SYS_RSACCEPTABLETH", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DMR3, "03.00.00")]
    public class Minus120ConverterForTC : Minus120Converter
    {
    }
}
