using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Channels
{
    /// <summary>
    /// Converter for DMR3 Channel Rx/Tx frequency.
    /// MGNIS-2305
    /// FlexWan CPS : Channel plan and source list not supported as CustomVirtualRadio
    /// 0x0044
    /// </summary>
    [BL.Compile.Interface.BLValueConverter("DMR3Channels", "DMR3CHAN_RXFREQ", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    [BL.Compile.Interface.BLValueConverter("DMR3Channels", "DMR3CHAN_TXFREQ", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    public class Dmr3ChanRxfreqConverter : MhzFrequencyConverter
    {
        /// <summary>
        /// The CP value is checked while packing even when this is not a CP field, for both the Rx
        /// and Tx frequencies.
        /// </summary>
        public Dmr3ChanRxfreqConverter()
        {
            // Workitem MGNIS-2929 [CPS] Compile error A4-S10 - Compilation failed for CP Field “Alias” test cpp 25.11.14
            checkCPValueForNonCPFieldWhenPacking = true;
        }
    }
}
