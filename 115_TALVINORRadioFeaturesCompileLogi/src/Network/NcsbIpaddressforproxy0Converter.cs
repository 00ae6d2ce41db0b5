/*
 * Registers a pack-only converter for NCSB_IPADDRESSFORPROXY0 on ASTRO25CAPACITYMAX with attribute
 * string "06.00.00". It is configured with base name NCSB_IPADDRESSFORPROXY, separator '.' and
 * index 0.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_IPADDRESSFORPROXY0", ProductFamily.ASTRO25CAPACITYMAX, "06.00.00")]
    public class NcsbIpaddressforproxy0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NcsbIpaddressforproxy0Converter() : base("NCSB_IPADDRESSFORPROXY", '.', 0) { }
    }
}
