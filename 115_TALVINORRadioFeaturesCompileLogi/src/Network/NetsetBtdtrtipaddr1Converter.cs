/*
 * Registers a pack-only converter for NETSET_BTDTRTIPADDR1 on MOTOTRBO_LTR, configured with base
 * name NETSET_BTDTRTIPADDR, separator '.' and index 1.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_BTDTRTIPADDR1", ProductFamily.MOTOTRBO_LTR, "")]
    public class NetsetBtdtrtipaddr1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetBtdtrtipaddr1Converter() : base("NETSET_BTDTRTIPADDR", '.', 1) { }
    }
}
