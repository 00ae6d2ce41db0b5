/*
 * Registers an unpack-only converter for RC_BTPLAINHARDWAREADDRESSSENSOR, for PCR and ASTRO from a
 * given release. It covers six string part fields, 0 to 5.
 */
using BL.Core.Interface;
using BL.Compile.Interface;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.RC_BTPLAINHARDWAREADDRESSSENSOR, ProductFamily.PCR | ProductFamily.ASTRO, "21.24.00")]
    public class PlainhardwareaddressConverter : ConcatwithUnpackonlyconverter<IStrField>
    {
        /// <summary>
        /// The parts are joined with a ':' character rather than the IP delimiter, and there are
        /// six string fields instead of four integer ones.
        /// </summary>
        public PlainhardwareaddressConverter()
            : base(':', new[] { 
                        "RC_BTPLAINHARDWAREADDRESSSENSOR0",
                        "RC_BTPLAINHARDWAREADDRESSSENSOR1", 
                        "RC_BTPLAINHARDWAREADDRESSSENSOR2", 
                        "RC_BTPLAINHARDWAREADDRESSSENSOR3", 
                        "RC_BTPLAINHARDWAREADDRESSSENSOR4", 
                        "RC_BTPLAINHARDWAREADDRESSSENSOR5"})
        {

        }
    }
}
