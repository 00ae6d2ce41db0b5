/*
 * Maps RC_DTMFACTDUR between CP and GUI values by linear expressions; the two lambdas must stay
 * inverses so a value survives a round trip.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Converter for RC_DTMFACTDUR (IntegerField)
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_DTMFACTDUR",
        ProductFamily.PremierRs | ProductFamily.IPXB | ProductFamily.IP | ProductFamily.Mtp | ProductFamily.Mxx)]
    public class RcDtmfactdurConverter : ExpressionConverter
    {
        public RcDtmfactdurConverter()
        {
            this.CP2GUI = (value) =>
            {
                // GUI = (CP + 20) * 50, e.g. CP 0 shows 1000 and CP 10 shows 1500.
                return (value + 20) * 50;
            };
            this.GUI2CP = (value) =>
            {
                // Reverses the above: GUI 1500 packs to 1500 / 50 - 20 = 10.
                return (value / 50) - 20;
            };
        }
    }
}
