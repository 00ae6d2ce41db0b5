/*
 * Converter for the SLR feature NCSB_DHCP_SUBNET_1_MASK. Behaviour comes entirely from the
 * unpack-only base class, configured with '.' and four part names.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using BL.Core.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE NCSB_DHCP_SUBNET_1_MASK
	/// </summary>
	[BLValueConverter("Radios", "NCSB_DHCP_SUBNET_1_MASK", ProductFamily.SLR, "")]
    public class NcsbDhcpSubnet1MaskConverter : ConcatwithUnpackonlyconverter<IIntegerField>
	{
		/// <summary>
		/// Order follows index 0 to 3, matching the NCSB_DHCP_SUBNET_1_MASK0 to MASK3 pack-only
		/// converters.
		/// </summary>
		public NcsbDhcpSubnet1MaskConverter() : base('.', new string[] {"NCSB_DHCP_SUBNET_1_MASK0", "NCSB_DHCP_SUBNET_1_MASK1",
		"NCSB_DHCP_SUBNET_1_MASK2", "NCSB_DHCP_SUBNET_1_MASK3"})
		{
		}
	}
}
