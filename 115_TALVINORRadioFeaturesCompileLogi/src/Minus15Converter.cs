using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Minus15Converter.
    /// </summary>
    [BLValueConverter("GeneralSettings", "SURC_DTMFTNLVL", ProductFamily.All, "")]
    public class Minus15Converter : ExpressionConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Minus15Converter" /> class.
        /// </summary>
        public Minus15Converter()
        {
            // A shown range from -15 upwards maps onto stored values from 0 upwards. For example,
            // -3 is stored as 12.
            GUI2CP = new ConvertInteger(value => value + 15);
            CP2GUI = new ConvertInteger(value => value - 15);
        }
    }
}
