using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Channels
{
    /// <summary>
    /// Converter for DMR3 Channel Slist Siteid.
    /// MGNIS-2305
    /// FlexWan CPS : Channel plan and source list not supported as CustomVirtualRadio
    /// 0x0044
    /// </summary>
    [BL.Compile.Interface.BLValueConverter("DMR3Sites", "SLIST_SITEID", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    public class SlistSiteidConverter : CPIntegerConverter
    {
        public SlistSiteidConverter()
        {
            // Workitem MGNIS-2929 [CPS] Compile error A4-S10 - Compilation failed for CP Field “Alias” test cpp 25.11.14
            checkCPValueForNonCPFieldWhenPacking = true;
        }
    }
}
