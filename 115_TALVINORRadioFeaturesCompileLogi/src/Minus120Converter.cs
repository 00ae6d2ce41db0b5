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
    [BLValueConverter("DMR3Systems", "DMR3SYS_RSACCEPTABLETH", ProductFamily.R2_5, "")]
    [BLValueConverter("RoamList", "SSP_RSSITHRFORROAM", ProductFamily.R2SKNA, "")]
    [BLValueConverter("CapacityPlusSiteList", "LCPSTLST_GDSRRITHSHD", ProductFamily.R2SKNA, "")]
    [BLValueConverter("Scan", "SC_FSTVTRSSITHD", ProductFamily.R2_2_2_1, "")]
    [BLValueConverter("Scan", "SC_STVTRSSITHD", ProductFamily.R2_2_2_1, "")]
    [BLValueConverter("CapacityPlusSiteListItems", "LCPSTLST_LCPPERSITERSSITHRESHOLD", ProductFamily.SEC, "08.04.00")]
    [BLValueConverter("ConventionalPersonality", "CP_PERSITEROAMINGRSSITHRESHOLD", ProductFamily.SEC, "08.04.00")]
    [BLValueConverter("CapacityPlusSiteListItems", "LCPSTLST_LCPPERSITERSSITHRESHOLD", ProductFamily.R5K, "")]
    [BLValueConverter("ConventionalPersonality", "CP_PERSITEROAMINGRSSITHRESHOLD", ProductFamily.R5K, "")]
    [BLValueConverter("ConventionalPersonality", "CP_PERSITEROAMINGRSSITHRESHOLD", ProductFamily.CDM, "12.05.00")]
    [BLValueConverter("CapacityPlusSiteListItems", "LCPSTLST_LCPPERSITERSSITHRESHOLD", ProductFamily.CDM, "12.05.00")]
    [BLValueConverter("CapacityPlusVoiceList", "TP_ACCEPTABLETHRESHOLD", ProductFamily.SEC, "22.21.00")]
    [BLValueConverter("CapacityPlusVoiceList", "TP_ACCEPTABLETHRESHOLD", ProductFamily.R5K, "22.21.00")]
    public class Minus120Converter : ExpressionConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Minus120Converter" /> class.
        /// </summary>
        public Minus120Converter()
        {
            // Stored values are the shown dBm value plus 120, so only values of -120 or more give
            // a non-negative stored value. For example, -90 is stored as 30, and 0 is shown as
            // -120.
            GUI2CP = new ConvertInteger(value => value + 120);
            // Unpacking is the exact inverse of packing, so a value survives the round trip
            // unchanged.
            CP2GUI = new ConvertInteger(value => value - 120);
        }
    }
}
