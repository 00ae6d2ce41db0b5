/*
 * Registers packing of RMPG_CPSHSTIPADDR2 for ASTRO25. It gives the integer-typed pack-only base
 * the RMPG_CPSHSTIPADDR name, the '.' separator and position 2.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "RMPG_CPSHSTIPADDR2", ProductFamily.ASTRO25)]
    public class RmpgCpshstipaddr2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public RmpgCpshstipaddr2Converter()
            : base("RMPG_CPSHSTIPADDR", '.', 2)
        {
        }
    }
}
