namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_SUBNET_1_MASK2
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_SUBNET_1_MASK2", ProductFamily.SLR, "")]
    public class NcsbDhcpSubnet1Mask2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		/// <summary>
		/// Packs octet 2 of NCSB_DHCP_SUBNET_1_MASK.
		/// </summary>
		public NcsbDhcpSubnet1Mask2Converter() : base("NCSB_DHCP_SUBNET_1_MASK", '.', 2)
        {
		}
	}
}
