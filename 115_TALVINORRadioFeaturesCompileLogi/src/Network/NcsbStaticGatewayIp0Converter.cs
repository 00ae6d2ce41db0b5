/*
 * Registers a pack-only converter for NCSB_STATIC_GATEWAY_IP0 on ASTRO25CAPACITYMAX, configured
 * with base name NCSB_STATIC_GATEWAY_IP, separator '.' and index 0.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_STATIC_GATEWAY_IP0", ProductFamily.ASTRO25CAPACITYMAX, "")]
    public class NcsbStaticGatewayIp0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NcsbStaticGatewayIp0Converter() : base("NCSB_STATIC_GATEWAY_IP", '.', 0) { }
    }
}
