/*
 * Maps two CapacityMax fields by a 21-bit shift. The stored value is the display value times
 * 2097152, and reading shifts right by 21, so display 2 is stored as 4194304.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;

    [BLValueConverter("GeneralSettings", "RC_AMICREFPL", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CapacityMax)]
    [BLValueConverter("GeneralSettings", "RC_DMICREFPL", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CapacityMax)]
    public class MICREFPL_Converter : ExpressionConverter
    {
        public MICREFPL_Converter()
        {
            this.GUI2CP = new ConvertInteger((value) =>
                value << 21);
            this.CP2GUI = new ConvertInteger((value) =>
                value >> 21);
        }
    }
}
