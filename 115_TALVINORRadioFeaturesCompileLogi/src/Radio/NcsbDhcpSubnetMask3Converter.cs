namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_SUBNET_MASK3
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_SUBNET_MASK3", ProductFamily.SLR, "")]
    public class NcsbDhcpSubnetMask3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		/// <summary>
		/// Packs octet 3 of NCSB_DHCP_SUBNET_MASK.
		/// </summary>
		public NcsbDhcpSubnetMask3Converter() : base("NCSB_DHCP_SUBNET_MASK", '.', 3)
        {
		}
	}
}
