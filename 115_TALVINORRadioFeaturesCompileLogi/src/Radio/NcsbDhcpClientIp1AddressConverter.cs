/*
 * Converter for the SLR feature NCSB_DHCP_CLIENT_IP_1_ADDRESS. Its work is done by the unpack-only
 * base class, which is given '.' as separator and the four part feature names.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_CLIENT_IP_1_ADDRESS
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_1_ADDRESS", ProductFamily.SLR, "")]
    public class NcsbDhcpClientIp1AddressConverter : ConcatwithUnpackonlyconverter<IIntegerField>
	{
		/// <summary>
		/// Names are listed in index order. For example, NCSB_DHCP_CLIENT_IP_1_ADDRESS2 is at
		/// position 2, which is the index its pack-only converter passes, so the two sides line up.
		/// </summary>
		public NcsbDhcpClientIp1AddressConverter() : base('.', new string[] {"NCSB_DHCP_CLIENT_IP_1_ADDRESS0", "NCSB_DHCP_CLIENT_IP_1_ADDRESS1",
		"NCSB_DHCP_CLIENT_IP_1_ADDRESS2", "NCSB_DHCP_CLIENT_IP_1_ADDRESS3"})
		{
		}
	}
}
