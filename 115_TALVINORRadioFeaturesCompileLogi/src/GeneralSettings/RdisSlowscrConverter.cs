/*
 * Applies one scaling to four display timer fields: the GUI value is the CP value times 250, and
 * packing divides by 250.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// Converter for the display scroll and message timers, in steps of 250.
    /// </summary>
    [BLValueConverter("Radios", "RDIS_SLOWSCR", (ProductFamily)8326, "")]
    [BLValueConverter("Radios", "RDIS_FASTSCR", (ProductFamily)8326, "")]
    [BLValueConverter("GeneralSettings", "RDIS_ALTMRDIS", (ProductFamily)8326, "")]
    [BLValueConverter("GeneralSettings", "RDIS_TMPMSGDISTMR", (ProductFamily)8326, "")]
    public class RdisSlowscrConverter : ExpressionConverter
    {
        public RdisSlowscrConverter()
        {
            CP2GUI = new ConvertInteger(value => value * 250);
            // The division is whole-number, so GUI 1100 packs as CP 4 and then unpacks as 1000.
            GUI2CP = new ConvertInteger(value => value / 250);
        }
    }
}
