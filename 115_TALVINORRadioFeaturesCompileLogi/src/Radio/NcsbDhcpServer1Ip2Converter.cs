namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_SERVER_1_IP2
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_SERVER_1_IP2", ProductFamily.SLR, "")]
    public class NcsbDhcpServer1Ip2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		/// <summary>
		/// Packs octet 2 of NCSB_DHCP_SERVER_1_IP.
		/// </summary>
		public NcsbDhcpServer1Ip2Converter() : base("NCSB_DHCP_SERVER_1_IP", '.', 2)
        {
		}
	}
}
