namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_CLIENT_IP_ADDRESS2
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_ADDRESS2", ProductFamily.SLR, "")]
    public class NcsbDhcpClientIpAddress2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		/// <summary>
		/// Packs octet 2 of NCSB_DHCP_CLIENT_IP_ADDRESS.
		/// </summary>
		public NcsbDhcpClientIpAddress2Converter() : base("NCSB_DHCP_CLIENT_IP_ADDRESS", '.', 2)
        {
		}
	}
}
