using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

/// <summary>
/// -20.0 ~ 140.4 (up to 160.4dB step 0.25)
/// steps: 0.25
/// step value: 75
/// real value = (Cp value +20) * 0.25
/// </summary>

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
     [BLValueConverter("Radios", "GPS_RDTHOT", ProductFamily.XPR_7000_SPECIAL, "")]
    public class GpsRdthotConverter : ExpressionConverter
    {
        public GpsRdthotConverter()
            : base()
        {
            // The CP value is offset by 20 and then scaled by 75. For example, a CP value of 0
            // maps to 1500, and 2 maps to 1650.
            CP2GUI = value => (value + 20) * 75;
            // This inverts CP2GUI. For example, 1650 / 75 - 20 gives 2.
            GUI2CP = value => (value / 75) - 20;
        }
    }
}
