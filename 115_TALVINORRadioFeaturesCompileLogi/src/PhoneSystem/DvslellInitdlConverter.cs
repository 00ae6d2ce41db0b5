namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Provides Converter for DVSLELL_INITDL Field.
    /// </summary>
    [BLValueConverter("PhoneSystem", "DVSLELL_INITDL", (ProductFamily)48, "")]
    public class DvslellInitdlConverter : ExpressionConverter
    {
        public DvslellInitdlConverter()
        {
            // Integer division, so 50 stores as 2 and shows again as 40.
            GUI2CP = new ConvertInteger(
                value =>
                {
                    // converter UI value to  CP value
                    return value / 20;
                });
            CP2GUI = new ConvertInteger(
                value =>
                {
                    // converter CP value to  UI value
                    return value * 20;
                });
        }
    }
}
