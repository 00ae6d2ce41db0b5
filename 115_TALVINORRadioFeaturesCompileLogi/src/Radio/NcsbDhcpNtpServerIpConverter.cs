/*
 * Converter for the SLR feature NCSB_DHCP_NTP_SERVER_IP. All behaviour is inherited from the
 * unpack-only base class, set up with '.' and four part names.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_NTP_SERVER_IP
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_NTP_SERVER_IP", ProductFamily.SLR, "")]
    public class NcsbDhcpNtpServerIpConverter : ConcatwithUnpackonlyconverter<IIntegerField>
	{
		/// <summary>
		/// Entries follow the index order 0 to 3 used by the matching pack-only part converters.
		/// </summary>
		public NcsbDhcpNtpServerIpConverter() : base('.', new string[] {"NCSB_DHCP_NTP_SERVER_IP0", "NCSB_DHCP_NTP_SERVER_IP1",
		"NCSB_DHCP_NTP_SERVER_IP2", "NCSB_DHCP_NTP_SERVER_IP3"})
		{
		}
	}
}
