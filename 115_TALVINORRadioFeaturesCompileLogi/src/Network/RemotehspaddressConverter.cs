/*
 * Registers unpacking of RC_BTPHWADDRHSP for TETRA through the shared unpack-only base. It
 * supplies the ':' separator and the six part fields RC_BTPHWADDRHSP0 to RC_BTPHWADDRHSP5, in that
 * order.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "RC_BTPHWADDRHSP", ProductFamily.TETRA)]
    public class RemotehspaddressConverter : ConcatwithUnpackonlyconverter<IStrField>
    {
        public RemotehspaddressConverter()
            : base(':', new string[] { "RC_BTPHWADDRHSP0", "RC_BTPHWADDRHSP1", "RC_BTPHWADDRHSP2",
                "RC_BTPHWADDRHSP3", "RC_BTPHWADDRHSP4", "RC_BTPHWADDRHSP5" })
        {
        }
    }
}
