/*
 * Converter for the SLR part feature NCSB_DHCP_SECONDARY_DNS_SERVER_IP1. All of its behaviour
 * comes from the pack-only base class.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_SECONDARY_DNS_SERVER_IP1
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_SECONDARY_DNS_SERVER_IP1", ProductFamily.SLR, "")]
    public class NcsbDhcpSecondaryDnsServerIp1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		/// <summary>
		/// Index 1 matches this feature's position in the composite converter's list, and the
		/// separator '.' is the same on both sides.
		/// </summary>
		public NcsbDhcpSecondaryDnsServerIp1Converter() : base("NCSB_DHCP_SECONDARY_DNS_SERVER_IP", '.', 1)
        {
		}
	}
}
