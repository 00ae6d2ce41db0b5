/*
 * Scales CTMSG_SARQACKWAITTIMER by 1000 with a 300 offset. GUI2CP rounds down after adding 300, so
 * GUI 1700 stores as 2 and reads back as 1700, while 1500 stores as 1 and reads back as 700.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    //D-6404
    [BLValueConverter("GeneralSettings", "CTMSG_SARQACKWAITTIMER", ProductFamily.LTR_TAIWAN, "")]
    public class CTMSG_SARQACKWAITTIMER_Converter : ExpressionConverter
    {
        public CTMSG_SARQACKWAITTIMER_Converter()
        {
            CP2GUI = new ConvertInteger((int value) => (value * 1000 - 300));
            GUI2CP = new ConvertInteger((int value) => ((value + 300) / 1000));
        }
    }
}
