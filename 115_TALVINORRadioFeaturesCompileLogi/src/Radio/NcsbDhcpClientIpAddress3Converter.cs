namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_CLIENT_IP_ADDRESS3
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_ADDRESS3", ProductFamily.SLR, "")]
    public class NcsbDhcpClientIpAddress3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		/// <summary>
		/// Packs octet 3 of NCSB_DHCP_CLIENT_IP_ADDRESS, the rightmost part.
		/// </summary>
		public NcsbDhcpClientIpAddress3Converter() : base("NCSB_DHCP_CLIENT_IP_ADDRESS", '.', 3)
        {
		}
	}
}
