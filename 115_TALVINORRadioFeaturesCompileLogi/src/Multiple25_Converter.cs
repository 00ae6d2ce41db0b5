/*
 * Stores four timing fields in units of 25. Pack divides by 25 with integer division and UnPack
 * multiplies by 25, so 110 packs to 4 and reads back as 100. Only multiples of 25 survive the
 * round trip unchanged.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;

    [BLValueConverter("MDCSystems", "MDCSYS_REPACPRETM", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.MDC1200)]
    [BLValueConverter("MDCSystems", "MDCSYS_DOSCOASTDRT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DOS)]
    [BLValueConverter("MDCSystems", "MDCSYS_DOSAUTOMUTEDUR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DOS)]
    [BLValueConverter("MDCSystems", "MDCSYS_PRETIME", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DOS)]
    public class Multiple25_Converter : ExpressionConverter
    {
        public Multiple25_Converter()
        {
            this.GUI2CP = new ConvertInteger((value) =>
                value / 25);
            this.CP2GUI = new ConvertInteger((value) =>
                value * 25);
        }
    }
}
