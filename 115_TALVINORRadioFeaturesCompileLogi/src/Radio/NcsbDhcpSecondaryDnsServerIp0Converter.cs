/*
 * Converter for the SLR part feature NCSB_DHCP_SECONDARY_DNS_SERVER_IP0. It is configured only
 * through its pack-only base class constructor.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_SECONDARY_DNS_SERVER_IP0
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_SECONDARY_DNS_SERVER_IP0", ProductFamily.SLR, "")]
    public class NcsbDhcpSecondaryDnsServerIp0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		/// <summary>
		/// Index 0 pairs this part with the first entry in the composite converter's name list; '.'
		/// matches its separator.
		/// </summary>
		public NcsbDhcpSecondaryDnsServerIp0Converter() : base("NCSB_DHCP_SECONDARY_DNS_SERVER_IP", '.', 0)
        {
		}
	}
}
