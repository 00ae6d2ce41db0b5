namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_CLIENT_IP_ADDRESS1
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_ADDRESS1", ProductFamily.SLR, "")]
    public class NcsbDhcpClientIpAddress1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		/// <summary>
		/// Packs octet 1 of NCSB_DHCP_CLIENT_IP_ADDRESS.
		/// </summary>
		public NcsbDhcpClientIpAddress1Converter() : base("NCSB_DHCP_CLIENT_IP_ADDRESS", '.', 1)
        {
		}
	}
}
