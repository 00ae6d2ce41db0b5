/*
 * Registers a pack-only converter for NCSB_ETHERNET_IP1 on ASTRO25CAPACITYMAX, configured with
 * base name NCSB_ETHERNET_IP, separator '.' and index 1.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_ETHERNET_IP1", ProductFamily.ASTRO25CAPACITYMAX, "")]
    public class NcsbEthernetIp1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NcsbEthernetIp1Converter() : base("NCSB_ETHERNET_IP", '.', 1) { }
    }
}
