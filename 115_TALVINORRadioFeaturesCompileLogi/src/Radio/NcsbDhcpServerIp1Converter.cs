namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_SERVER_IP1
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_SERVER_IP1", ProductFamily.SLR, "")]
    public class NcsbDhcpServerIp1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		/// <summary>
		/// Packs octet 1 of NCSB_DHCP_SERVER_IP.
		/// </summary>
		public NcsbDhcpServerIp1Converter() : base("NCSB_DHCP_SERVER_IP", '.', 1)
        {
		}
	}
}
