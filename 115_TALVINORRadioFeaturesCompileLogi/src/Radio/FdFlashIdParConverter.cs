/*
 * Converter for the composite FD_FLASHID feature tagged with the DVM product family. Its behaviour
 * comes wholly from the unpack-only base class, configured here with sixteen piece feature names.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	///This class is a converter for RADIO FEATURE FD_FLASHID
	/// </summary>
	[BLValueConverter("Radios", "FD_FLASHID", ProductFamily.DVM, "")]
    public class FdFlashidParConverter : ConcatedBytesString2IntegerUnpackOnlyConverter
	{
		/// <summary>
		/// Same order as the MAT list, with FD_FLASHID04_02 and FD_FLASHID04_03 added at positions
		/// 14 and 15. Those are the indexes their own pack-only converters pass, so the entries
		/// must stay in this order.
		/// </summary>
		public FdFlashidParConverter() : base(new string[] {"FD_FLASHID01_00", "FD_FLASHID01_01", "FD_FLASHID01_02", "FD_FLASHID01_03", "FD_FLASHID02_00",
		"FD_FLASHID02_01", "FD_FLASHID02_02", "FD_FLASHID02_03", "FD_FLASHID03_00", "FD_FLASHID03_01", "FD_FLASHID03_02", "FD_FLASHID03_03",
		"FD_FLASHID04_00", "FD_FLASHID04_01", "FD_FLASHID04_02", "FD_FLASHID04_03"})
		{
		}
	}
}
