namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_CLIENT_IP_ADDRESS0
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_ADDRESS0", ProductFamily.SLR, "")]
    public class NcsbDhcpClientIpAddress0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		/// <summary>
		/// Packs octet 0 of NCSB_DHCP_CLIENT_IP_ADDRESS, split at '.'.
		/// </summary>
		public NcsbDhcpClientIpAddress0Converter() : base("NCSB_DHCP_CLIENT_IP_ADDRESS", '.', 0)
        {
		}
	}
}
