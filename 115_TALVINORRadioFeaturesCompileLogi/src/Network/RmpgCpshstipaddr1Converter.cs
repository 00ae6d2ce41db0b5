/*
 * Registers packing of RMPG_CPSHSTIPADDR1 for ASTRO25. It gives the integer-typed pack-only base
 * the RMPG_CPSHSTIPADDR name, the '.' separator and position 1.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "RMPG_CPSHSTIPADDR1", ProductFamily.ASTRO25)]
    public class RmpgCpshstipaddr1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public RmpgCpshstipaddr1Converter()
            : base("RMPG_CPSHSTIPADDR", '.', 1)
        {
        }
    }
}
