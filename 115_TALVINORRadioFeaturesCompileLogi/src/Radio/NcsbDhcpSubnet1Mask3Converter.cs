namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_SUBNET_1_MASK3
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_SUBNET_1_MASK3", ProductFamily.SLR, "")]
    public class NcsbDhcpSubnet1Mask3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		public NcsbDhcpSubnet1Mask3Converter() : base("NCSB_DHCP_SUBNET_1_MASK", '.', 3)
        {
		}
	}
}
