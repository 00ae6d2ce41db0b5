/*
 * Swaps the values 0 and 9 between the editor and the device: an editor 9 is stored as 0 and a
 * device 0 is shown as 9, and other values pass through unchanged.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{

    [BLValueConverter("MandownProfiles", "MDP_MANDOWNDISABLEDALERTREPEATPERIOD",
        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR)]
    public class Cvt0To9 : ExpressionConverter
    {
        public Cvt0To9()
        {
            GUI2CP = new ConvertInteger((int value) =>
            {
                if (value == 9)
                {
                    value = 0;
                }
                return value;
            });

            CP2GUI = new ConvertInteger((int value) =>
            {
                if (value == 0)
                {
                    value = 9;
                }
                return value;
            });
        }
    }
}
