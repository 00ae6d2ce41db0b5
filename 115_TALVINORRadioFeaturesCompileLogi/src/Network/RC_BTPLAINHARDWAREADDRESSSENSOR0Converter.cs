/*
 * Registers packing of RC_BTPLAINHARDWAREADDRESSSENSOR0 for APX from 21.24.00. It hands the shared
 * pack-only base the combined field name, the ':' separator and position 0.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "RC_BTPLAINHARDWAREADDRESSSENSOR0", ProductFamily.APX, "21.24.00")]
    public class RC_BTPLAINHARDWAREADDRESSSENSOR0Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RC_BTPLAINHARDWAREADDRESSSENSOR0Converter()
            : base("RC_BTPLAINHARDWAREADDRESSSENSOR", ':', 0)
        {
        }
    }
}
