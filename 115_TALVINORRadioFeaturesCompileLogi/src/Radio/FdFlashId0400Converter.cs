namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
	using BL.Compile.Interface;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// This class is a converter for RADIO FEATURE FD_FLASHID04_00
	/// </summary>
	[BLValueConverter("Radios", "FD_FLASHID04_00", ProductFamily.XTL, "")]
    public class FdFlashid0400Converter : ConcatedBytesString2IntegerPackOnlyConverter
    {
		/// <summary>
		/// Takes part 12 of FD_FLASHID. Changing the index would move this field onto a
		/// neighbouring part.
		/// </summary>
		public FdFlashid0400Converter() : base("FD_FLASHID", 12)
        {
		}
	}
}
