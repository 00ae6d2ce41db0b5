/*
 * Registers a pack-only converter for NETSET_BTDTRTIPADDR3 on MOTOTRBO_LTR, configured with base
 * name NETSET_BTDTRTIPADDR, separator '.' and index 3.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_BTDTRTIPADDR3", ProductFamily.MOTOTRBO_LTR, "")]
    public class NetsetBtdtrtipaddr3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetBtdtrtipaddr3Converter() : base("NETSET_BTDTRTIPADDR", '.', 3) { }
    }
}
