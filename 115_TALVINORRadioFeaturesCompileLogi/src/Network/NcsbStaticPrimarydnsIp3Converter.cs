/*
 * Registers a pack-only converter for NCSB_STATIC_PRIMARY_DNS_SERVER_IP3 on ASTRO25CAPACITYMAX,
 * configured with base name NCSB_STATIC_PRIMARY_DNS_SERVER_IP, separator '.' and index 3. The
 * class name is shorter than the field name.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_STATIC_PRIMARY_DNS_SERVER_IP3", ProductFamily.ASTRO25CAPACITYMAX, "")]
    public class NcsbStaticPrimarydnsIp3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NcsbStaticPrimarydnsIp3Converter() : base("NCSB_STATIC_PRIMARY_DNS_SERVER_IP", '.', 3) { }
    }
}
