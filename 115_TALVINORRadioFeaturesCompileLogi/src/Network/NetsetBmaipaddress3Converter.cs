/*
 * Registers a pack-only converter for NETSET_BMAIPADDRESS3 twice: on MOTOTRBORNG with attribute
 * string "07.07.00" and on DIMAXNG with an empty one. Both use base name NETSET_BMAIPADDRESS,
 * separator '.' and index 3.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_BMAIPADDRESS3", ProductFamily.MOTOTRBORNG, "07.07.00")]
    [BLValueConverter("Network", "NETSET_BMAIPADDRESS3", ProductFamily.DIMAXNG, "")]
    public class NetsetBmaipaddress3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetBmaipaddress3Converter() : base("NETSET_BMAIPADDRESS", '.', 3) { }
    }
}
