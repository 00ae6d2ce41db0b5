/*
 * Registers packing of RMPG_CPSHSTIPADDR3 for ASTRO25. It gives the integer-typed pack-only base
 * the RMPG_CPSHSTIPADDR name, the '.' separator and position 3.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "RMPG_CPSHSTIPADDR3", ProductFamily.ASTRO25)]
    public class RmpgCpshstipaddr3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public RmpgCpshstipaddr3Converter()
            : base("RMPG_CPSHSTIPADDR", '.', 3)
        {
        }
    }
}
