/*
 * Registers a pack-only converter for NCSB_ETHERNET_IP3 on ASTRO25CAPACITYMAX, configured with
 * base name NCSB_ETHERNET_IP, separator '.' and index 3.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_ETHERNET_IP3", ProductFamily.ASTRO25CAPACITYMAX, "")]
    public class NcsbEthernetIp3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NcsbEthernetIp3Converter() : base("NCSB_ETHERNET_IP", '.', 3) { }
    }
}
