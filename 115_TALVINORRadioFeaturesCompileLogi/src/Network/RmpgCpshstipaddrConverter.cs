/*
 * Registers unpacking of RMPG_CPSHSTIPADDR for ASTRO25 through the integer-typed unpack-only base.
 * It supplies the '.' separator and the four parts RMPG_CPSHSTIPADDR0 to RMPG_CPSHSTIPADDR3, in
 * order.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "RMPG_CPSHSTIPADDR", ProductFamily.ASTRO25)]
    public class RmpgCpshstipaddrConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public RmpgCpshstipaddrConverter()
            : base('.', new string[] { "RMPG_CPSHSTIPADDR0", "RMPG_CPSHSTIPADDR1", "RMPG_CPSHSTIPADDR2",
                "RMPG_CPSHSTIPADDR3" })
        {
        }
    }
}
