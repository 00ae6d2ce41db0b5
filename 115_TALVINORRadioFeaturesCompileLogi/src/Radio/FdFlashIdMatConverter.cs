/*
 * Converter for the composite FD_FLASHID feature tagged with the MAT product family. All of its
 * behaviour comes from the unpack-only base class, which receives fourteen piece feature names in
 * a fixed order.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	///This class is a converter for RADIO FEATURE FD_FLASHID
	/// </summary>
	[BLValueConverter("Radios", "FD_FLASHID", ProductFamily.MAT, "")]
    public class FdFlashidMatConverter : ConcatedBytesString2IntegerUnpackOnlyConverter
	{
		/// <summary>
		/// List position is the piece index: for example FD_FLASHID03_02 sits at position 10, the
		/// same index its pack-only converter passes to its base. Reordering this list would break
		/// that pairing.
		/// </summary>
		public FdFlashidMatConverter() : base(new string[] {"FD_FLASHID01_00", "FD_FLASHID01_01", "FD_FLASHID01_02", "FD_FLASHID01_03", "FD_FLASHID02_00",
		"FD_FLASHID02_01", "FD_FLASHID02_02", "FD_FLASHID02_03", "FD_FLASHID03_00", "FD_FLASHID03_01", "FD_FLASHID03_02", "FD_FLASHID03_03",
		"FD_FLASHID04_00", "FD_FLASHID04_01"})
		{
		}
	}
}
