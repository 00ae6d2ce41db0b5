namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE FD_FLASHID03_02
	/// </summary>
	[BLValueConverter("Radios", "FD_FLASHID03_02", ProductFamily.XTL, "")]
    public class FdFlashid0302Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
		/// <summary>
		/// Packs this field from part 10 of the combined FD_FLASHID value. The index is a
		/// zero-based position, so FD_FLASHID03_02 is the eleventh part.
		/// </summary>
		public FdFlashid0302Converter() : base("FD_FLASHID", 10)
        {
		}
	}
}
