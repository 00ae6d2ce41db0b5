/*
 * Registers an unpack-only converter for NETSET_ACCEIPADDR_CPS on the CPS family with EnabledInRM
 * set to false. Its base receives separator '.', a true flag, and a name list that starts with
 * "Radios" and then gives NETSET_ACCEIPADDR0 to NETSET_ACCEIPADDR3.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_ACCEIPADDR_CPS", ProductFamily.CPS, "", EnabledInRM = false)]
    public class NetsetAcceipaddrCpsConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public NetsetAcceipaddrCpsConverter() : base('.', true, new[] { "Radios", "NETSET_ACCEIPADDR0", "NETSET_ACCEIPADDR1", "NETSET_ACCEIPADDR2", "NETSET_ACCEIPADDR3" }) { }
    }
}
