/*
 * Scales MDC timing fields between the GUI value and a stored count of 25-unit steps.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Multiple25Converter.
    /// </summary>
    [BLValueConverter("MDCSystems", "MDCSYS_REPACPRETM", ProductFamily.R2K_MDC, "")]
    [BLValueConverter("MDCSystems", "MDCSYS_DOSCOASTDRT", ProductFamily.R2SKMA, "")]
    [BLValueConverter("MDCSystems", "MDCSYS_DOSAUTOMUTEDUR", ProductFamily.R2SKMA, "")]
    [BLValueConverter("MDCSystems", "MDCSYS_PRETIME", ProductFamily.R2SKMA, "")]
    public class Multiple25Converter : ExpressionConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Multiple25Converter" /> class.
        /// </summary>
        public Multiple25Converter()
        {
            // Integer division truncates, so GUI 60 packs as 2 and reads back as 50; values under
            // 25 pack as 0.
            GUI2CP = new ConvertInteger(value => value / 25);
            // A stored 3 shows as 75.
            CP2GUI = new ConvertInteger(value => value * 25);
        }
    }
}
