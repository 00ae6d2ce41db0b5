/*
 * Registers a pack-only converter for NCSB_IPADDRESSFORPROXY3 on ASTRO25CAPACITYMAX with attribute
 * string "06.00.00". It is configured with base name NCSB_IPADDRESSFORPROXY, separator '.' and
 * index 3.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_IPADDRESSFORPROXY3", ProductFamily.ASTRO25CAPACITYMAX, "06.00.00")]
    public class NcsbIpaddressforproxy3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NcsbIpaddressforproxy3Converter() : base("NCSB_IPADDRESSFORPROXY", '.', 3) { }
    }
}
