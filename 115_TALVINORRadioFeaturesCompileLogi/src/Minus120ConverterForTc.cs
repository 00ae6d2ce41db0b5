using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// All Decrease Value Converter
    /// For example, when the feature id value is 0, it will show on the GUI with -120
    /// 123 means -123 dBm which is low power used for the radio communication.
    /// </summary>
    [BLValueConverter("DMR3Systems", "DMR3SYS_RSACCEPTABLETH", ProductFamily.R2_5X, "03.00.00")]
    public class Minus120ConverterForTc : Minus120Converter
    {
    }
}
