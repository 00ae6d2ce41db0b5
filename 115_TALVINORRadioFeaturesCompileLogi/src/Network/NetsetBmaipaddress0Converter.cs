/*
 * Registers a pack-only converter for NETSET_BMAIPADDRESS0 twice: on MOTOTRBORNG with attribute
 * string "07.07.00" and on DIMAXNG with an empty one. Both use base name NETSET_BMAIPADDRESS,
 * separator '.' and index 0.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_BMAIPADDRESS0", ProductFamily.MOTOTRBORNG, "07.07.00")]
    [BLValueConverter("Network", "NETSET_BMAIPADDRESS0", ProductFamily.DIMAXNG, "")]
    public class NetsetBmaipaddress0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetBmaipaddress0Converter() : base("NETSET_BMAIPADDRESS", '.', 0) { }
    }
}
