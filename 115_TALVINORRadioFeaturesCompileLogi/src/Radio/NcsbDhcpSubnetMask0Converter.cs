namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_SUBNET_MASK0
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_SUBNET_MASK0", ProductFamily.SLR, "")]
    public class NcsbDhcpSubnetMask0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
		/// <summary>
		/// Packs octet 0 of NCSB_DHCP_SUBNET_MASK.
		/// </summary>
		public NcsbDhcpSubnetMask0Converter() : base("NCSB_DHCP_SUBNET_MASK", '.', 0)
        {
		}
	}
}
