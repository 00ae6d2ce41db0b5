/*
 * Offsets BR_ILLEGALCARRIERRSSITHRESHOLD by 130 with no scaling, so the two expressions are exact
 * inverses: CP 0 shows as -130 and GUI -100 stores as 30.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    //[Bin Path Mapping]
    //BR-IllegalCarrierRSSIThreshold
    //Bit2 Bit1 Bit0

    [BLValueConverter("GeneralSettings", "BR_ILLEGALCARRIERRSSITHRESHOLD", ProductFamily.NONTRUNKING_APX, "03.00.00")]
    public class IllegalCarrierRSSIThreshold : ExpressionConverter
    {
        public IllegalCarrierRSSIThreshold()
        {
            CP2GUI = new ConvertInteger((int value) => (value - 130));
            GUI2CP = new ConvertInteger((int value) => (value + 130));
        }
    }
}
