/*
 * Converter for the SLR part feature NCSB_DHCP_SECONDARY_DNS_SERVER_IP3. It is driven by the
 * pack-only base class.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_SECONDARY_DNS_SERVER_IP3
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_SECONDARY_DNS_SERVER_IP3", ProductFamily.SLR, "")]
    public class NcsbDhcpSecondaryDnsServerIp3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		/// <summary>
		/// Index 3 is the last of the four slots, matching IP3's final position in the composite
		/// converter's name list.
		/// </summary>
		public NcsbDhcpSecondaryDnsServerIp3Converter() : base("NCSB_DHCP_SECONDARY_DNS_SERVER_IP", '.', 3)
        {
		}
	}
}
