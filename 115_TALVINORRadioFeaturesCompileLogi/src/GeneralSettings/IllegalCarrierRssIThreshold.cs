/*
 * Maps the illegal-carrier RSSI threshold by a fixed offset of 130 in each direction.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// CP = GUI + 130.
    /// </summary>
    [BLValueConverter("GeneralSettings", "BR_ILLEGALCARRIERRSSITHRESHOLD", ProductFamily.XPR_3000, "03.00.00")]
    public class IllegalCarrierRssIThreshold : ExpressionConverter
    {
        public IllegalCarrierRssIThreshold()
            : base()
        {
            //cp - 130 = gui;
            CP2GUI = value => value - 130;
            // For example, a GUI value of -90 gives a CP value of 40, and a CP value of 40 gives
            // -90 back through CP2GUI.
            GUI2CP = value => value + 130;
        }
    }
}
