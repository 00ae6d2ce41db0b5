/*
 * Registers a pack-only converter for NETSET_BMAIPADDRESS2 twice: on MOTOTRBORNG with attribute
 * string "07.07.00" and on DIMAXNG with an empty one. Both use base name NETSET_BMAIPADDRESS,
 * separator '.' and index 2.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_BMAIPADDRESS2", ProductFamily.MOTOTRBORNG, "07.07.00")]
    [BLValueConverter("Network", "NETSET_BMAIPADDRESS2", ProductFamily.DIMAXNG, "")]
    public class NetsetBmaipaddress2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NetsetBmaipaddress2Converter() : base("NETSET_BMAIPADDRESS", '.', 2) { }
    }
}
