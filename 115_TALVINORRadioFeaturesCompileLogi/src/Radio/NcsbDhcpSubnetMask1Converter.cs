namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_SUBNET_MASK1
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_SUBNET_MASK1", ProductFamily.SLR, "")]
    public class NcsbDhcpSubnetMask1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		/// <summary>
		/// Packs octet 1 of NCSB_DHCP_SUBNET_MASK.
		/// </summary>
		public NcsbDhcpSubnetMask1Converter() : base("NCSB_DHCP_SUBNET_MASK", '.', 1)
        {
		}
	}
}
