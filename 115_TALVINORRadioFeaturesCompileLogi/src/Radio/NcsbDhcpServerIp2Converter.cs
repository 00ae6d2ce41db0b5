namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_SERVER_IP2
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_SERVER_IP2", ProductFamily.SLR, "")]
    public class NcsbDhcpServerIp2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		/// <summary>
		/// Packs octet 2 of NCSB_DHCP_SERVER_IP.
		/// </summary>
		public NcsbDhcpServerIp2Converter() : base("NCSB_DHCP_SERVER_IP", '.', 2)
        {
		}
	}
}
