/*
 * Stores the DTMF timing field as steps of 500 minus one. 1500 packs to 2 and reads back as 1500;
 * 500 packs to 0, and any value under 500 packs to -1.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;

    [BLValueConverter("Phone", "RC_DTMFPTM", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PCR)]
    public class Plus1Multiple500Converter : ExpressionConverter
    {
        public Plus1Multiple500Converter()
        {
            this.GUI2CP = new ConvertInteger((value) =>
                (value / 500) - 1);
            this.CP2GUI = new ConvertInteger((value) =>
                (value + 1) * 500);
        }
    }
}
