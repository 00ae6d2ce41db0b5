namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_SUBNET_1_MASK0
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_SUBNET_1_MASK0", ProductFamily.SLR, "")]
    public class NcsbDhcpSubnet1Mask0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		public NcsbDhcpSubnet1Mask0Converter() : base("NCSB_DHCP_SUBNET_1_MASK", '.', 0)
        {
		}
	}
}
