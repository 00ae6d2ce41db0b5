namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_CLIENT_IP_1_ADDRESS3
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_CLIENT_IP_1_ADDRESS3", ProductFamily.SLR, "")]
    public class NcsbDhcpClientIp1Address3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		public NcsbDhcpClientIp1Address3Converter() : base("NCSB_DHCP_CLIENT_IP_1_ADDRESS", '.', 3)
        {
		}
	}
}
