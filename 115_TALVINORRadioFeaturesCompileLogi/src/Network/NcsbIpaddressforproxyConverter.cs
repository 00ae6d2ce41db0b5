/*
 * Registers an unpack-only converter for NCSB_IPADDRESSFORPROXY on ASTRO25CAPACITYMAX with
 * attribute string "06.00.00", the same string its indexed converters carry. It passes separator
 * '.' and parts NCSB_IPADDRESSFORPROXY0 to NCSB_IPADDRESSFORPROXY3 in order.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_IPADDRESSFORPROXY", ProductFamily.ASTRO25CAPACITYMAX, "06.00.00")]
    public class NcsbIpaddressforproxyConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public NcsbIpaddressforproxyConverter() : base('.', new[] { "NCSB_IPADDRESSFORPROXY0", "NCSB_IPADDRESSFORPROXY1", "NCSB_IPADDRESSFORPROXY2", "NCSB_IPADDRESSFORPROXY3" }) { }
    }
}
