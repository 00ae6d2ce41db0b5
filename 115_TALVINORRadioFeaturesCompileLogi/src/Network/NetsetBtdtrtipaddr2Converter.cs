/*
 * Registers a pack-only converter for NETSET_BTDTRTIPADDR2 on MOTOTRBO_LTR, configured with base
 * name NETSET_BTDTRTIPADDR, separator '.' and index 2.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_BTDTRTIPADDR2", ProductFamily.MOTOTRBO_LTR, "")]
    public class NetsetBtdtrtipaddr2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetBtdtrtipaddr2Converter() : base("NETSET_BTDTRTIPADDR", '.', 2) { }
    }
}
