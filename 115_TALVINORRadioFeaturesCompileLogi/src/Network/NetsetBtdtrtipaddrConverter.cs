/*
 * Registers an unpack-only converter for NETSET_BTDTRTIPADDR on MOTOTRBO_LTR, the base name its
 * indexed converters use. It passes separator '.' and parts NETSET_BTDTRTIPADDR0 to
 * NETSET_BTDTRTIPADDR3 in order.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_BTDTRTIPADDR", ProductFamily.MOTOTRBO_LTR, "")]
    public class NetsetBtdtrtipaddrConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public NetsetBtdtrtipaddrConverter() : base('.', new[] { "NETSET_BTDTRTIPADDR0", "NETSET_BTDTRTIPADDR1", "NETSET_BTDTRTIPADDR2", "NETSET_BTDTRTIPADDR3" }) { }
    }
}
