/*
 * Converter for the SLR feature NCSB_DHCP_CLIENT_IP_ADDRESS. It has no logic of its own; the
 * unpack-only base class gets the '.' separator and four part names.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_CLIENT_IP_ADDRESS
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_ADDRESS", ProductFamily.SLR, "")]
    public class NcsbDhcpClientIpAddressConverter : ConcatwithUnpackonlyconverter<IIntegerField>
	{
		/// <summary>
		/// Position in this array equals the index 0 to 3 that each part's pack-only converter
		/// passes with the same '.' separator.
		/// </summary>
		public NcsbDhcpClientIpAddressConverter() : base('.', new string[] {"NCSB_DHCP_CLIENT_IP_ADDRESS0", "NCSB_DHCP_CLIENT_IP_ADDRESS1",
		"NCSB_DHCP_CLIENT_IP_ADDRESS2", "NCSB_DHCP_CLIENT_IP_ADDRESS3"})
		{
		}
	}
}
