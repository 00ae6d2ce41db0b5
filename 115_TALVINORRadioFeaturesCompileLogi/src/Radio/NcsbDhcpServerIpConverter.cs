/*
 * Converter for the SLR feature NCSB_DHCP_SERVER_IP. It has no own logic; the unpack-only base
 * class gets '.' and the four part names.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_SERVER_IP
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_SERVER_IP", ProductFamily.SLR, "")]
    public class NcsbDhcpServerIpConverter : ConcatwithUnpackonlyconverter<IIntegerField>
	{
		/// <summary>
		/// The position of each name equals the index its pack-only part converter passes, from 0
		/// to 3.
		/// </summary>
		public NcsbDhcpServerIpConverter() : base('.', new string[] {"NCSB_DHCP_SERVER_IP0", "NCSB_DHCP_SERVER_IP1",
		"NCSB_DHCP_SERVER_IP2", "NCSB_DHCP_SERVER_IP3"})
		{
		}
	}
}
