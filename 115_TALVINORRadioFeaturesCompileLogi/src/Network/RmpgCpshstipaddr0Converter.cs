/*
 * Registers packing of RMPG_CPSHSTIPADDR0 for ASTRO25. It gives the integer-typed pack-only base
 * the RMPG_CPSHSTIPADDR name, the '.' separator and position 0.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "RMPG_CPSHSTIPADDR0", ProductFamily.ASTRO25)]
    public class RmpgCpshstipaddr0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public RmpgCpshstipaddr0Converter()
            : base("RMPG_CPSHSTIPADDR", '.', 0)
        {
        }
    }
}
