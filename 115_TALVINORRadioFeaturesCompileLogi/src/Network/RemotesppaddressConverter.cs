/*
 * Registers unpacking of RC_BTPHWADDRSPP for TETRA through the shared unpack-only base. It
 * supplies the ':' separator and the six part fields RC_BTPHWADDRSPP0 to RC_BTPHWADDRSPP5, in that
 * order.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "RC_BTPHWADDRSPP", ProductFamily.TETRA)]
    public class RemotesppaddressConverter : ConcatwithUnpackonlyconverter<IStrField>
    {
        public RemotesppaddressConverter()
            : base(':', new string[] { "RC_BTPHWADDRSPP0", "RC_BTPHWADDRSPP1", "RC_BTPHWADDRSPP2",
                "RC_BTPHWADDRSPP3", "RC_BTPHWADDRSPP4", "RC_BTPHWADDRSPP5" })
        {
        }
    }
}
