/*
 * Registers a pack-only converter for NETSET_BTDTRTIPADDR0 on MOTOTRBO_LTR, configured with base
 * name NETSET_BTDTRTIPADDR, separator '.' and index 0.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_BTDTRTIPADDR0", ProductFamily.MOTOTRBO_LTR, "")]
    public class NetsetBtdtrtipaddr0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetBtdtrtipaddr0Converter() : base("NETSET_BTDTRTIPADDR", '.', 0) { }
    }
}
