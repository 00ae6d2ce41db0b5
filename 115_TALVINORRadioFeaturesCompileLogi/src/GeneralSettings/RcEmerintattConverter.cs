/*
 * Shifts the RC_EMERINTATT and RC_INTATTEMPTS counts by one between stored and displayed form, so
 * a CP value of 0 shows as 1.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// Convert methodology: 
    ///      GUI level value is CP level value plus one
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_EMERINTATT",
        ProductFamily.PremierRs | ProductFamily.IPXB | ProductFamily.IP | ProductFamily.Mtp | ProductFamily.Mxx)]
    [BLValueConverter("GeneralSettings", "RC_INTATTEMPTS",
        ProductFamily.PremierRs | ProductFamily.IPXB | ProductFamily.IP | ProductFamily.Mtp | ProductFamily.Mxx)]
    public class RcEmerintattConverter : ExpressionConverter
    {
        public RcEmerintattConverter()
        {
            // The two lambdas are inverses: GUI 3 packs to 2 and unpacks back to 3.
            this.CP2GUI = value => value + 1;
            this.GUI2CP = value => value - 1;
        }
    }
}
