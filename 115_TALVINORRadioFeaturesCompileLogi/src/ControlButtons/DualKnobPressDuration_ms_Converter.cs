using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ControlButtons
{
    /// <summary>
    /// Use to convert the CP value to GUI value and the GUI value to CP value.
    /// The GUI value is the CP value plus one, in steps of 250 ms.
    /// </summary>
    [BLValueConverterAttribute("ControlButtons", "RC_CHBTDBCTMR", ProductFamily.MC3600)]
    public class DualKnobPressDuration_ms_Converter : ExpressionConverter
    {
        public DualKnobPressDuration_ms_Converter()
        {
            CP2GUI = new ConvertInteger(delegate(int value) { return (value + 1) * 250; });
            // The smallest GUI value that packs to a valid CP value is 250, which gives 0. Any GUI
            // value below 250 packs to a negative value, and 600 packs to 1, which unpacks to 500.
            GUI2CP = new ConvertInteger(delegate(int value) { return (value / 250) - 1; });
        }
    }
}
