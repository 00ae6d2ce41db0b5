using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Channels
{
    /// <summary>
    /// Converter for DMR3 Channel Mode of operation.
    /// MGNIS-2305
    /// FlexWan CPS : Channel plan and source list not supported as CustomVirtualRadio
    /// 0x0044
    /// </summary>
    [BL.Compile.Interface.BLValueConverter("DMR3Channels", "DMR3CHAN_MODEOFOPERATION", ProductFamily.DMR_R4, "14.00.00")]
    [BL.Compile.Interface.BLValueConverter("DMR3Channels", "DMR3CHAN_MODEOFOPERATION", ProductFamily.DMR3, "")]
    public class Dmr3ChanModeofoperationConverter : CPListConverter
    {
        /// <summary>
        /// The CP value is checked while packing even when this is not a CP field, for both product
        /// families bound here.
        /// </summary>
        public Dmr3ChanModeofoperationConverter()
        {
            // Workitem MGNIS-2929 [CPS] Compile error A4-S10 - Compilation failed for CP Field “Alias” test cpp 25.11.14
            checkCPValueForNonCPFieldWhenPacking = true;
        }
    }
}
