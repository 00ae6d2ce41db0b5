/*
 * Registers a pack-only converter for NCSB_STATIC_NTP_SERVER_IP3 on ASTRO25CAPACITYMAX, configured
 * with base name NCSB_STATIC_NTP_SERVER_IP, separator '.' and index 3. The class name spells it
 * Ntpserver.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_STATIC_NTP_SERVER_IP3", ProductFamily.ASTRO25CAPACITYMAX, "")]
    public class NcsbStaticNtpserverIp3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public NcsbStaticNtpserverIp3Converter() : base("NCSB_STATIC_NTP_SERVER_IP", '.', 3) { }
    }
}
