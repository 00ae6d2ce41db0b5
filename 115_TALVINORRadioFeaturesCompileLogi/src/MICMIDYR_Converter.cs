/*
 * Maps three CapacityMax general-setting fields by a 16-bit shift: display 5 is stored as 327680.
 * Reading shifts right by 16 and drops the low 16 bits, so a stored 327690 still shows as 5.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;

    [BLValueConverter("GeneralSettings", "RC_INTMICMIDYR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CapacityMax)]
    [BLValueConverter("GeneralSettings", "RC_EXTCMICMIDYR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CapacityMax)]
    [BLValueConverter("GeneralSettings", "RC_EXTNCMICMIDYR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CapacityMax)]
    public class MICMIDYR_Converter : ExpressionConverter
    {
        public MICMIDYR_Converter()
        {
            this.GUI2CP = new ConvertInteger((value) =>
                value << 16);
            this.CP2GUI = new ConvertInteger((value) =>
                value >> 16);
        }
    }
}
