/*
 * Registers packing of RC_BTPLAINHARDWAREADDRESSSENSOR5 for APX from 21.24.00. It hands the shared
 * pack-only base the combined field name, the ':' separator and position 5.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "RC_BTPLAINHARDWAREADDRESSSENSOR5", ProductFamily.APX, "21.24.00")]
    public class RC_BTPLAINHARDWAREADDRESSSENSOR5Converter : ConcatwithPackonlyconverter<IStrField>
    {
        public RC_BTPLAINHARDWAREADDRESSSENSOR5Converter()
            : base("RC_BTPLAINHARDWAREADDRESSSENSOR", ':', 5)
        {
        }
    }
}
