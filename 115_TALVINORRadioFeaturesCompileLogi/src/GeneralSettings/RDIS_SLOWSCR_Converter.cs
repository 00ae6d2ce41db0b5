/*
 * Scales four RDIS timing fields by a factor chosen by product family: 250 for ISSIDIRECTMODE and
 * 25 for CAPACITY_PLUS_MULTI. GUI2CP uses integer division, so shown values round down to the
 * step.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// D-6409
    /// </summary>
    [BLValueConverter("Radios", "RDIS_SLOWSCR", ProductFamily.ISSIDIRECTMODE, "")]
    [BLValueConverter("Radios", "RDIS_FASTSCR", ProductFamily.ISSIDIRECTMODE, "")]
    [BLValueConverter("GeneralSettings", "RDIS_ALTMRDIS", ProductFamily.ISSIDIRECTMODE, "")]
    [BLValueConverter("GeneralSettings", "RDIS_TMPMSGDISTMR", ProductFamily.ISSIDIRECTMODE, "")]
    public class RDIS_SLOWSCR_Converter : ExpressionConverter
    {
        public RDIS_SLOWSCR_Converter()
        {
            // CP 4 shows as 1000, and GUI 999 stores as 3, reading back as 750.
            CP2GUI = new ConvertInteger((int value) => (value * 250));
            GUI2CP = new ConvertInteger((int value) => (value / 250));
        }
    }

    [BLValueConverter("Radios", "RDIS_SLOWSCR", ProductFamily.CAPACITY_PLUS_MULTI, "")]
    [BLValueConverter("Radios", "RDIS_FASTSCR", ProductFamily.CAPACITY_PLUS_MULTI, "")]
    [BLValueConverter("GeneralSettings", "RDIS_ALTMRDIS", ProductFamily.CAPACITY_PLUS_MULTI, "")]
    [BLValueConverter("GeneralSettings", "RDIS_TMPMSGDISTMR", ProductFamily.CAPACITY_PLUS_MULTI, "")]
    public class RDIS_SLOWSCR_Converter_Trunking3600 : ExpressionConverter
    {
        public RDIS_SLOWSCR_Converter_Trunking3600()
        {
            // Covers the same fields at a tenth of the step: CP 4 shows as 100, and GUI 99 stores
            // as 3, reading back as 75.
            CP2GUI = new ConvertInteger((int value) => (value * 25));
            GUI2CP = new ConvertInteger((int value) => (value / 25));
        }
    }
}
