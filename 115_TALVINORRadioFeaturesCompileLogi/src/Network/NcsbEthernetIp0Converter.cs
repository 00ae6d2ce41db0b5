/*
 * Registers a pack-only converter for NCSB_ETHERNET_IP0 on ASTRO25CAPACITYMAX, configured with
 * base name NCSB_ETHERNET_IP, separator '.' and index 0.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_ETHERNET_IP0", ProductFamily.ASTRO25CAPACITYMAX, "")]
    public class NcsbEthernetIp0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NcsbEthernetIp0Converter() : base("NCSB_ETHERNET_IP", '.', 0) { }
    }
}
