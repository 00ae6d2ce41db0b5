/*
 * Registers a pack-only converter for NCSB_STATIC_NTP_SERVER_IP1 on ASTRO25CAPACITYMAX, configured
 * with base name NCSB_STATIC_NTP_SERVER_IP, separator '.' and index 1. The class name spells it
 * Ntpserver.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_STATIC_NTP_SERVER_IP1", ProductFamily.ASTRO25CAPACITYMAX, "")]
    public class NcsbStaticNtpserverIp1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NcsbStaticNtpserverIp1Converter() : base("NCSB_STATIC_NTP_SERVER_IP", '.', 1) { }
    }
}
