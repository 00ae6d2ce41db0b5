using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// This converter only used for DMR3Systems.Seach for matched radio site
    /// For example, when the feature id value is 0, it will show on the GUI with -124
    /// 134 means -134 dBm which is low power used for the radio communication.
    /// </summary>
    [BLValueConverter("DMR3Sites", "SLIST_AR_HUNT_TH", ProductFamily.R2_5, "")]
    [BLValueConverter("DMR3Sites", "SLIST_RSHANDOVERTH", ProductFamily.R2_5, "")]
    public class Minus124Converter : ExpressionConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Minus124Converter" /> class.
        /// </summary>
        public Minus124Converter()
        {
            // The offset is 124. For example, a shown value of -100 is stored as 24, and a stored
            // 0 is shown as -124.
            GUI2CP = new ConvertInteger(value => value + 124);
            CP2GUI = new ConvertInteger(value => value - 124);
        }
    }
}
