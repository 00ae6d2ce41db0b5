/*
 * Maps three CapacityMax general-setting fields by a 16-bit shift. The stored value is the display
 * value times 65536, and reading shifts right by 16, so a display value of 3 is stored as 196608.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;

    [BLValueConverter("GeneralSettings", "RC_INTMICMADYR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CapacityMax)]
    [BLValueConverter("GeneralSettings", "RC_EXTCMICMADYR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CapacityMax)]
    [BLValueConverter("GeneralSettings", "RC_EXTNCMICMADYR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CapacityMax)]
    public class MICMADYR_Converter : ExpressionConverter
    {
        public MICMADYR_Converter()
        {
            this.GUI2CP = new ConvertInteger((value) =>
                value << 16);
            this.CP2GUI = new ConvertInteger((value) =>
                value >> 16);
        }
    }
}
