/*
 * Registers a pack-only converter for NCSB_IPADDRESSFORPROXY1 on ASTRO25CAPACITYMAX with attribute
 * string "06.00.00". It is configured with base name NCSB_IPADDRESSFORPROXY, separator '.' and
 * index 1.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_IPADDRESSFORPROXY1", ProductFamily.ASTRO25CAPACITYMAX, "06.00.00")]
    public class NcsbIpaddressforproxy1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NcsbIpaddressforproxy1Converter() : base("NCSB_IPADDRESSFORPROXY", '.', 1) { }
    }
}
