using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Roma
{
    /// <summary>
    /// Use to convert the CP value to GUI value and the GUI value to CP value.
    /// The GUI value is ten times the CP value.
    /// </summary>
    [BLValueConverterAttribute("Roam", "SS_DGTSCANDTTM", ProductFamily.MC)]
    public class SS_DGTSCANDTTM_Converter : ExpressionConverter
    {
        public SS_DGTSCANDTTM_Converter()
        {
            CP2GUI = new ConvertInteger(delegate(int value) { return value * 10; });
            // Integer division truncates, so 25 packs to 2 and unpacks to 20.
            GUI2CP = new ConvertInteger(delegate(int value) { return value / 10; });
        }
    }
}
