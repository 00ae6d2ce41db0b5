using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

/// <summary>
/// -30.0 ~ 137.5  (up to 167.5dB step 0.5)
/// steps: 0.5
/// step value: 50
/// real value = (Cp value +30) * 0.5
/// </summary>
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("Radios", "GPSMSG_RHOT", ProductFamily.XPR_7000_SPECIAL, "")]
    public class GpsmsgRhotConverter : ExpressionConverter
    {
        public GpsmsgRhotConverter():base()
        {
            // The CP value is offset by 30 and then scaled by 50. For example, a CP value of 0
            // maps to 1500, and 1 maps to 1550.
            CP2GUI = value => (value + 30) * 50;
            // This must invert CP2GUI. For example, 1550 / 50 - 30 gives 1.
            GUI2CP = value => (value / 50) - 30;
        }
    }
}
